// Stand-in for Xamarin.Essentials' Android platform part: Platform.Init keeps the activity that the
// other members use.
using Android.App;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        /// <summary>
        /// This returns the current activity when one is set, while Xamarin.Essentials' AppContext
        /// is always the application context.
        /// </summary>
        public static Android.Content.Context AppContext => CurrentActivity ?? Application.Context;

        public static void Init(Activity activity, Bundle bundle) => CurrentActivity = activity;
    }

    public class PermissionException : System.UnauthorizedAccessException
    {
        public PermissionException(string message)
            : base(message)
        {
        }
    }

    public class FeatureNotSupportedException : System.NotSupportedException
    {
        public FeatureNotSupportedException(string message)
            : base(message)
        {
        }
    }

    public class FeatureNotEnabledException : System.InvalidOperationException
    {
        public FeatureNotEnabledException(string message)
            : base(message)
        {
        }
    }
}
