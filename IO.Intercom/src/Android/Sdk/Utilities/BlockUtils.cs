/*
 * Binds a Java class of static helpers that take views, text views or layout containers plus plain
 * int or bool values. Only one helper returns anything: a view. Every wrapper follows the same
 * path: pack the arguments into a stack array in Java parameter order, invoke the method through
 * the shared member table by name and signature, and, for the one returning call, wrap the
 * returned local reference. Null managed objects become Java null handles, and ints and bools pass
 * through unchanged. The calls share no managed state beyond the member table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Utilities {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BlockUtils']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/utilities/BlockUtils", DoNotGenerateAcw=true)]
	public class BlockUtils : global::Java.Lang.Object {
		/// <summary>
		/// Returns the Java class handle held by the member table. Every read yields the same
		/// handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Overrides return the shared table so the Java.Lang.Object base resolves members of this
		/// Java class, not of the base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lookup table for this Java class path. Every helper method and the constructor reach
		/// Java only through it.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("io/intercom/android/sdk/utilities/BlockUtils", typeof (BlockUtils));

		/// <summary>
		/// Constructor the runtime uses to wrap a Java instance it already has. transfer tells the
		/// wrapper whether it now owns javaReference.
		/// </summary>
		protected BlockUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BlockUtils']/constructor[@name='BlockUtils' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BlockUtils ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already non-zero handle means a Java object is bound, so creation is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates first, then binds the handle with TransferLocalRef, then runs the Java
			// no-argument constructor. SetHandle must come before FinishCreateInstance so the
			// wrapper is bound when construction completes.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BlockUtils']/method[@name='createLayoutParams' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("createLayoutParams", "(Landroid/view/View;II)V", "")]
		public static unsafe void CreateLayoutParams (global::Android.Views.View? view, int width, int height)
		{
			// Three slots for view, width and height. The ints go through unchanged, so any
			// special width or height values are interpreted only on the Java side.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (view == null ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [1] = new JniArgumentValue (width);
			__args [2] = new JniArgumentValue (height);
			_members.StaticMethods.InvokeVoidMethod ("createLayoutParams.(Landroid/view/View;II)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BlockUtils']/method[@name='getBlockView' and count(parameter)=3 and parameter[1][@type='android.view.ViewGroup'] and parameter[2][@type='android.widget.LinearLayout'] and parameter[3][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getBlockView", "(Landroid/view/ViewGroup;Landroid/widget/LinearLayout;Landroid/content/Context;)Landroid/view/View;", "")]
		public static unsafe global::Android.Views.View GetBlockView (global::Android.Views.ViewGroup? parent, global::Android.Widget.LinearLayout? blocks, global::Android.Content.Context? context)
		{
			// Three object slots in signature order: ViewGroup, LinearLayout, Context. Each is
			// sent as null when the managed argument is null.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (parent == null ? IntPtr.Zero : ((global::Java.Lang.Object) parent).Handle);
			__args [1] = new JniArgumentValue (blocks == null ? IntPtr.Zero : ((global::Java.Lang.Object) blocks).Handle);
			// Casting context to Java.Lang.Object reads its handle. A Context not derived from
			// Java.Lang.Object would throw InvalidCastException here.
			__args [2] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getBlockView.(Landroid/view/ViewGroup;Landroid/widget/LinearLayout;Landroid/content/Context;)Landroid/view/View;", __args);
			// Wraps the returned view and takes over its local reference. A null result from Java
			// comes back as null.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BlockUtils']/method[@name='setDefaultMarginBottom' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[global::Android.Runtime.Register ("setDefaultMarginBottom", "(Landroid/view/View;)V", "")]
		public static unsafe void SetDefaultMarginBottom (global::Android.Views.View? view)
		{
			// Single slot, and no value is read back. Any change lands on the Java view the
			// managed wrapper points to.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (view == null ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			_members.StaticMethods.InvokeVoidMethod ("setDefaultMarginBottom.(Landroid/view/View;)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BlockUtils']/method[@name='setLargeLineSpacing' and count(parameter)=1 and parameter[1][@type='android.widget.TextView']]"
		[global::Android.Runtime.Register ("setLargeLineSpacing", "(Landroid/widget/TextView;)V", "")]
		public static unsafe void SetLargeLineSpacing (global::Android.Widget.TextView? textView)
		{
			// Passes only the text view handle. A null textView becomes Java null, and the outcome
			// is decided in Java.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textView == null ? IntPtr.Zero : ((global::Java.Lang.Object) textView).Handle);
			_members.StaticMethods.InvokeVoidMethod ("setLargeLineSpacing.(Landroid/widget/TextView;)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BlockUtils']/method[@name='setLayoutMarginsAndGravity' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("setLayoutMarginsAndGravity", "(Landroid/view/View;IZ)V", "")]
		public static unsafe void SetLayoutMarginsAndGravity (global::Android.Views.View? view, int gravity, bool shouldStripBottomPadding)
		{
			// The bool is sent as a Java boolean and gravity as a raw int. For example, true and
			// 17 arrive as true and 17, unchanged by this wrapper.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (view == null ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [1] = new JniArgumentValue (gravity);
			__args [2] = new JniArgumentValue (shouldStripBottomPadding);
			_members.StaticMethods.InvokeVoidMethod ("setLayoutMarginsAndGravity.(Landroid/view/View;IZ)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BlockUtils']/method[@name='setMarginBottom' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("setMarginBottom", "(Landroid/view/View;I)V", "")]
		public static unsafe void SetMarginBottom (global::Android.Views.View? view, int valueInDp)
		{
			// valueInDp crosses as a raw int. No unit conversion happens here, so a value of 8
			// reaches Java as 8.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (view == null ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [1] = new JniArgumentValue (valueInDp);
			_members.StaticMethods.InvokeVoidMethod ("setMarginBottom.(Landroid/view/View;I)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BlockUtils']/method[@name='setMarginLeft' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("setMarginLeft", "(Landroid/view/View;I)V", "")]
		public static unsafe void SetMarginLeft (global::Android.Views.View? view, int valueInDp)
		{
			// Same layout as SetMarginBottom, but bound to a different Java method key. Swapping
			// the key strings would apply the margin to the other side.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (view == null ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [1] = new JniArgumentValue (valueInDp);
			_members.StaticMethods.InvokeVoidMethod ("setMarginLeft.(Landroid/view/View;I)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BlockUtils']/method[@name='setSmallLineSpacing' and count(parameter)=1 and parameter[1][@type='android.widget.TextView']]"
		[global::Android.Runtime.Register ("setSmallLineSpacing", "(Landroid/widget/TextView;)V", "")]
		public static unsafe void SetSmallLineSpacing (global::Android.Widget.TextView? textView)
		{
			// Only the text view crosses. The method key string must match the Java name and
			// signature exactly, or the lookup fails at call time.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (textView == null ? IntPtr.Zero : ((global::Java.Lang.Object) textView).Handle);
			_members.StaticMethods.InvokeVoidMethod ("setSmallLineSpacing.(Landroid/widget/TextView;)V", __args);
		}
	}
}
