/*
 * Binds a Java class with two static void methods that act on a view: one takes two colors, a
 * duration and an animator listener, the other a view and a drawable. Each wrapper writes its
 * arguments into a stack array in the Java parameter order and invokes the method through the
 * shared member table. Value types cross unchanged, and null objects reach Java as null. Nothing
 * is returned, so any effect shows only in the Java objects passed in.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Intercom.Android.Sdk.Utilities {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BackgroundUtils']"
	[global::Android.Runtime.Register ("io/intercom/android/sdk/utilities/BackgroundUtils", DoNotGenerateAcw=true)]
	public class BackgroundUtils : global::Java.Lang.Object {
		/// <summary>
		/// JNI handle of the Java class, taken from the shared member table rather than looked up
		/// again.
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
		/// ThresholdClass and ThresholdType report this binding's Java class and managed type to
		/// the Java.Lang.Object base for its call routing.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Single lookup table for this Java class, built once when the type is first used and
		/// shared by every member.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("io/intercom/android/sdk/utilities/BackgroundUtils", typeof (BackgroundUtils));

		/// <summary>
		/// Wraps an existing Java instance. transfer decides whether this wrapper takes ownership
		/// of javaReference.
		/// </summary>
		protected BackgroundUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BackgroundUtils']/constructor[@name='BackgroundUtils' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BackgroundUtils ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java object and binds its handle to this wrapper before
			// FinishCreateInstance completes the no-argument constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BackgroundUtils']/method[@name='animateBackground' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='android.view.View'] and parameter[5][@type='android.animation.Animator.AnimatorListener']]"
		[global::Android.Runtime.Register ("animateBackground", "(IIILandroid/view/View;Landroid/animation/Animator$AnimatorListener;)V", "")]
		public static unsafe void AnimateBackground (int colorFrom, int colorTo, int duration, global::Android.Views.View? view, global::Android.Animation.Animator.IAnimatorListener? animatationListener)
		{
			// Five slots in the order of the Java signature (int, int, int, View, listener). A
			// slot out of order would send a value to the wrong parameter.
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			// Colors cross as 32-bit ints with the same bits. For example, an opaque color written
			// as unchecked((int)0xFF000000) is negative in C# and arrives in Java as the same
			// value.
			__args [0] = new JniArgumentValue (colorFrom);
			__args [1] = new JniArgumentValue (colorTo);
			// The duration is passed as a raw Java int with no check here. For example, 300
			// arrives as 300, and any rule on its unit or range belongs to the Java method.
			__args [2] = new JniArgumentValue (duration);
			__args [3] = new JniArgumentValue (view == null ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			// The listener interface is cast to Java.Lang.Object to get its handle. An
			// implementation that does not derive from Java.Lang.Object makes this cast throw
			// InvalidCastException before Java is called.
			__args [4] = new JniArgumentValue (animatationListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) animatationListener).Handle);
			_members.StaticMethods.InvokeVoidMethod ("animateBackground.(IIILandroid/view/View;Landroid/animation/Animator$AnimatorListener;)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.intercom.android.sdk.utilities']/class[@name='BackgroundUtils']/method[@name='setBackground' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='android.graphics.drawable.Drawable']]"
		[global::Android.Runtime.Register ("setBackground", "(Landroid/view/View;Landroid/graphics/drawable/Drawable;)V", "")]
		public static unsafe void SetBackground (global::Android.Views.View? background, global::Android.Graphics.Drawables.Drawable? drawable)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// The first parameter, named background, is the View whose background is set. The
			// second is the Drawable to apply. Either may be null and is then passed as a Java
			// null.
			__args [0] = new JniArgumentValue (background == null ? IntPtr.Zero : ((global::Java.Lang.Object) background).Handle);
			__args [1] = new JniArgumentValue (drawable == null ? IntPtr.Zero : ((global::Java.Lang.Object) drawable).Handle);
			_members.StaticMethods.InvokeVoidMethod ("setBackground.(Landroid/view/View;Landroid/graphics/drawable/Drawable;)V", __args);
		}
	}
}
