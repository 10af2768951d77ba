/*
 * In debug target builds only, sets a thread StrictMode policy and a VM StrictMode policy, both
 * with the death penalty, so violations stop the process.
 */
using Android.OS;

namespace DataLink.Droid
{
	public static class AndroidStrictMode
	{
		public static void Init()
		{
			if (Constants.IsTargetDebugBuild)
			{
				StrictMode.SetThreadPolicy(new StrictMode.ThreadPolicy.Builder().DetectDiskReads().DetectDiskWrites().DetectNetwork().DetectAll().PenaltyDeath().Build());
				StrictMode.SetVmPolicy(new StrictMode.VmPolicy.Builder().PenaltyLog().PenaltyDeath().Build());
			}
		}
	}
}
