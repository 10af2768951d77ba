/*
 * Binds a Java class of static color helpers. Some take a color int and return a color int, some
 * read a context or app configuration to return a color int, one returns a color filter, and the
 * rest apply a color choice to a view and return nothing. Every wrapper packs its arguments into a
 * stack array in Java parameter order and invokes through the shared member table, using the int,
 * object or void invoke that matches the Java return type. Null objects reach Java as null, and
 * ints and bools pass through unchanged.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Utilities {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='ColorUtils']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/utilities/ColorUtils", DoNotGenerateAcw=true)]
	public class ColorUtils : global::Java.Lang.Object {
		/// <summary>
		/// Reads the Java class handle from the member table on each access instead of caching it
		/// here.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the Java.Lang.Object base which Java class and
		/// managed type this binding represents.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Shared lookup table for this Java class. Each helper looks up its Java method through it
		/// by name plus JNI signature.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("io/intercom/android/sdk/utilities/ColorUtils", typeof (ColorUtils));

		/// <summary>
		/// Lets the runtime wrap an existing Java instance. transfer sets whether this wrapper owns
		/// javaReference.
		/// </summary>
		protected ColorUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='ColorUtils']/constructor[@name='ColorUtils' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ColorUtils ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a handle already exists, so the wrapper never creates a second
			// Java object.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance allocates, SetHandle binds with ownership of the local
			// reference, and FinishCreateInstance runs the Java constructor, in that order.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='ColorUtils']/method[@name='darkenColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("darkenColor", "(I)I", "")]
		public static unsafe int DarkenColor (int color)
		{
			// The color crosses as a 32-bit int and the result comes back the same way. For
			// example, unchecked((int)0xFF000000) goes in as a negative int and is handled as the
			// same bits by Java.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (color);
			// InvokeInt32Method returns the Java int directly, so no reference is created and
			// nothing needs releasing.
			var __rm = _members.StaticMethods.InvokeInt32Method ("darkenColor.(I)I", __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='ColorUtils']/method[@name='lightenColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("lightenColor", "(I)I", "")]
		public static unsafe int LightenColor (int color)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (color);
			// Uses the same int-in, int-out path as DarkenColor, differing only in the Java method
			// key.
			var __rm = _members.StaticMethods.InvokeInt32Method ("lightenColor.(I)I", __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='ColorUtils']/method[@name='newGreyscaleFilter' and count(parameter)=0]"
		[global::Android.Runtime.Register ("newGreyscaleFilter", "()Landroid/graphics/ColorFilter;", "")]
		public static unsafe global::Android.Graphics.ColorFilter NewGreyscaleFilter ()
		{
			// Takes no arguments, so null is passed instead of an argument array. The returned
			// filter's local reference passes to the new wrapper, and a null result stays null.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("newGreyscaleFilter.()Landroid/graphics/ColorFilter;", null);
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.ColorFilter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='ColorUtils']/method[@name='primaryOrDarkColor' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='io.intercom.android.sdk.identity.AppConfig']]"
		[global::Android.Runtime.Register ("primaryOrDarkColor", "(Landroid/content/Context;Lio/intercom/android/sdk/identity/AppConfig;)I", "")]
		public static unsafe int PrimaryOrDarkColor (global::Android.Content.Context? context, global::IO.Intercom.Android.Sdk.Identity.AppConfig? appConfig)
		{
			// Two object slots, context then appConfig. A null in either is sent as Java null, and
			// the int result is returned unchanged.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (appConfig == null ? IntPtr.Zero : ((global::Java.Lang.Object) appConfig).Handle);
			// The result is a plain Java int, for example a color value, so nothing is wrapped or
			// freed.
			var __rm = _members.StaticMethods.InvokeInt32Method ("primaryOrDarkColor.(Landroid/content/Context;Lio/intercom/android/sdk/identity/AppConfig;)I", __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='ColorUtils']/method[@name='setImageColorWhiteOrDark' and count(parameter)=2 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("setImageColorWhiteOrDark", "(Landroid/widget/ImageView;Z)V", "")]
		public static unsafe void SetImageColorWhiteOrDark (global::Android.Widget.ImageView? view, bool shouldRenderDarkImage)
		{
			// The ImageView handle goes first and the bool second, matching the
			// (Landroid/widget/ImageView;Z)V signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (view == null ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			// The bool is sent as a Java boolean. true and false arrive unchanged and pick the
			// outcome on the Java side.
			__args [1] = new JniArgumentValue (shouldRenderDarkImage);
			_members.StaticMethods.InvokeVoidMethod ("setImageColorWhiteOrDark.(Landroid/widget/ImageView;Z)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='ColorUtils']/method[@name='setTextColorPrimaryOrDark' and count(parameter)=2 and parameter[1][@type='android.widget.TextView'] and parameter[2][@type='io.intercom.android.sdk.identity.AppConfig']]"
		[global::Android.Runtime.Register ("setTextColorPrimaryOrDark", "(Landroid/widget/TextView;Lio/intercom/android/sdk/identity/AppConfig;)V", "")]
		public static unsafe void SetTextColorPrimaryOrDark (global::Android.Widget.TextView? textView, global::IO.Intercom.Android.Sdk.Identity.AppConfig? appConfig)
		{
			// Both parameters are objects. Casting appConfig to Java.Lang.Object reads its handle,
			// and a null gives Java null.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (textView == null ? IntPtr.Zero : ((global::Java.Lang.Object) textView).Handle);
			__args [1] = new JniArgumentValue (appConfig == null ? IntPtr.Zero : ((global::Java.Lang.Object) appConfig).Handle);
			_members.StaticMethods.InvokeVoidMethod ("setTextColorPrimaryOrDark.(Landroid/widget/TextView;Lio/intercom/android/sdk/identity/AppConfig;)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='ColorUtils']/method[@name='setTextColorWhiteOrDark' and count(parameter)=2 and parameter[1][@type='android.widget.TextView'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("setTextColorWhiteOrDark", "(Landroid/widget/TextView;Z)V", "")]
		public static unsafe void SetTextColorWhiteOrDark (global::Android.Widget.TextView? textView, bool shouldRenderDarkText)
		{
			// Same argument layout as SetImageColorWhiteOrDark, but for a TextView and bound to a
			// different Java method key.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (textView == null ? IntPtr.Zero : ((global::Java.Lang.Object) textView).Handle);
			__args [1] = new JniArgumentValue (shouldRenderDarkText);
			_members.StaticMethods.InvokeVoidMethod ("setTextColorWhiteOrDark.(Landroid/widget/TextView;Z)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='ColorUtils']/method[@name='updateInnerBorderColor' and count(parameter)=2 and parameter[1][@type='io.intercom.android.sdk.identity.AppConfig'] and parameter[2][@type='android.view.View']]"
		[global::Android.Runtime.Register ("updateInnerBorderColor", "(Lio/intercom/android/sdk/identity/AppConfig;Landroid/view/View;)V", "")]
		public static unsafe void UpdateInnerBorderColor (global::IO.Intercom.Android.Sdk.Identity.AppConfig? appConfig, global::Android.Views.View? view)
		{
			// Parameter order here is appConfig first, then view, unlike the other view helpers.
			// The slots follow the Java signature, so reversing them would send the objects to the
			// wrong parameters.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (appConfig == null ? IntPtr.Zero : ((global::Java.Lang.Object) appConfig).Handle);
			__args [1] = new JniArgumentValue (view == null ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			_members.StaticMethods.InvokeVoidMethod ("updateInnerBorderColor.(Lio/intercom/android/sdk/identity/AppConfig;Landroid/view/View;)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='ColorUtils']/method[@name='whiteOrDarkColor' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("whiteOrDarkColor", "(Landroid/content/Context;Z)I", "")]
		public static unsafe int WhiteOrDarkColor (global::Android.Content.Context? context, bool shouldRenderDarkText)
		{
			// Context then bool, matching (Landroid/content/Context;Z)I. The Java int result is
			// returned as is, so the same context and flag give whatever Java computes for them.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (shouldRenderDarkText);
			var __rm = _members.StaticMethods.InvokeInt32Method ("whiteOrDarkColor.(Landroid/content/Context;Z)I", __args);
			return __rm;
		}
	}
}
