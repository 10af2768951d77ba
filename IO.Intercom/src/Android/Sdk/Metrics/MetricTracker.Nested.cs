using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Metrics {

	public partial class MetricTracker {

		/// <summary>
		/// The annotation type io.intercom.android.sdk.metrics.MetricTracker.Action; IActionInvoker
		/// wraps Java instances of it.
		/// </summary>
		[Register ("io/intercom/android/sdk/metrics/MetricTracker$Action", "", "IO.Intercom.Android.Sdk.Metrics.MetricTracker/IActionInvoker")]
		public partial interface IAction : global::Java.Lang.Annotation.IAnnotation {
		}

		/// <summary>
		/// The Java enum MetricTracker.ReactionLocation, passed to SentReaction by handle.
		/// </summary>
		[Register ("io/intercom/android/sdk/metrics/MetricTracker$ReactionLocation", DoNotGenerateAcw=true)]
		public sealed partial class ReactionLocation : global::Java.Lang.Enum {

			internal ReactionLocation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
