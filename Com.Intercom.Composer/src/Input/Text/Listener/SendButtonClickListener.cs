/*
 * Wraps a Java SendButtonClickListener built from an IOnSendButtonClickedListener and an EditText.
 * It implements View.IOnClickListener, so it can be set as a view's click listener. Clicks raised
 * in Java enter through n_OnClick_Landroid_view_View_, which finds the managed peer and calls the
 * virtual OnClick. The base OnClick passes the view back to the Java onClick through _members, so
 * a managed override that does not call base replaces the Java handling.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Intercom.Composer.Input.Text.Listener
{
    /// <java-name>com/intercom/composer/input/text/listener/SendButtonClickListener</java-name>
    [global::Android.Runtime.Register("com/intercom/composer/input/text/listener/SendButtonClickListener", DoNotGenerateAcw=true)]
    public class SendButtonClickListener : global::Java.Lang.Object, global::Android.Views.View.IOnClickListener
    {
        /// <summary>
        /// Lazily created delegate for the onClick callback, shared by all instances.
        /// </summary>
        static Delegate? cb_onClick_Landroid_view_View_;
        internal static new IntPtr class_ref {
            get => _members.JniPeerType.PeerReference.Handle;
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        protected SendButtonClickListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <java-name>
        /// &lt;init&gt;
        /// </java-name>
        [Register (".ctor", "(Lcom/intercom/composer/input/text/listener/OnSendButtonClickedListener;Landroid/widget/EditText;)V", "")]
        public unsafe SendButtonClickListener (global::Com.Intercom.Composer.Input.Text.Listener.IOnSendButtonClickedListener? listener, global::Android.Widget.EditText? editText) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // An existing handle means the Java object is already bound, so no new one is made.
            if (Handle != IntPtr.Zero)
                return;

            var __args = stackalloc JniArgumentValue [2];
            // listener is an interface, so the cast to Java.Lang.Object throws
            // InvalidCastException if the implementation is not a Java object; null becomes a Java
            // null.
            __args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            __args [1] = new JniArgumentValue ((editText == null) ? IntPtr.Zero : ((global::Java.Lang.Object) editText).Handle);
            // The signature must match the Java constructor's parameter order, listener then
            // EditText, as in __args.
            var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/intercom/composer/input/text/listener/OnSendButtonClickedListener;Landroid/widget/EditText;)V", GetType (), __args);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("(Lcom/intercom/composer/input/text/listener/OnSendButtonClickedListener;Landroid/widget/EditText;)V", this, __args);
        }

        static Delegate GetOnClick_Landroid_view_View_Handler ()
        {
            if (cb_onClick_Landroid_view_View_ == null)
                cb_onClick_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClick_Landroid_view_View_);
            return cb_onClick_Landroid_view_View_;
        }

        static void n_OnClick_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_v)
        {
            global::Com.Intercom.Composer.Input.Text.Listener.SendButtonClickListener __this = global::Java.Lang.Object.GetObject<global::Com.Intercom.Composer.Input.Text.Listener.SendButtonClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The clicked view is wrapped without taking ownership of the reference and may be
            // null.
            global::Android.Views.View? v = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_v, JniHandleOwnership.DoNotTransfer);
            __this.OnClick (v);
        }

        /// <summary>
        /// The base behaviour calls Java onClick with the view, passing IntPtr.Zero for null.
        /// </summary>
        [global::Android.Runtime.Register ("onClick", "(Landroid/view/View;)V", "GetOnClick_Landroid_view_View_Handler")]
        public virtual unsafe void OnClick (global::Android.Views.View? v)
        {
            const string __id = "onClick.(Landroid/view/View;)V";
            var __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((v == null) ? IntPtr.Zero : ((global::Java.Lang.Object) v).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Lookup table for the Java listener class, used by the constructor, class_ref and
        /// OnClick.
        /// </summary>
        internal static new readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/intercom/composer/input/text/listener/SendButtonClickListener", typeof (SendButtonClickListener));
    }
}
