// Stand-in for Java.Lang.Object (Mono.Android): the managed peer of a Java object. Its handle comes from
// the stand-in's handle table (see JNIEnv); GetObject finds the peer registered for a handle.
using System;
using System.Collections.Concurrent;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public partial class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly ConcurrentDictionary<IntPtr, WeakReference> peers = new ConcurrentDictionary<IntPtr, WeakReference>();
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        public Object()
        {
            SetHandle(JNIEnv.StartCreateInstance(GetType().FullName, "()V"), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        public JniObjectReference PeerReference => new JniObjectReference(Handle);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Object");

        protected virtual Type ThresholdType => typeof(Object);

        public Class Class => Class.FromType(GetType());

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            if (Handle != IntPtr.Zero)
                peers.TryRemove(Handle, out _);
            Handle = value;
            if (value != IntPtr.Zero)
            {
                peers[value] = new WeakReference(this);
                JniHandles.Set(value, this);
            }
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer)
            where T : class, IJavaObject =>
            GetObject<T>(handle, transfer);

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer)
            where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            if (peers.TryGetValue(handle, out var w) && w.Target is T peer)
                return peer;
            var value = JniHandles.Get(handle);
            if (value is string s && typeof(T).IsAssignableFrom(typeof(String)))
                return (T)(object)new String(s);
            // A handle with no peer and no matching value gives null here, where Mono.Android
            // creates a new managed wrapper of T.
            return value as T;
        }

        /// <summary>
        /// Built from the managed type name and the handle, where Mono.Android calls the Java
        /// toString().
        /// </summary>
        public override string ToString() => GetType().FullName + "@" + Handle.ToString("x");

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Handle != IntPtr.Zero)
            {
                peers.TryRemove(Handle, out _);
                JniHandles.Remove(Handle);
                Handle = IntPtr.Zero;
            }
        }

        public static implicit operator Object(string value) => value == null ? null : new String(value);
    }
}
