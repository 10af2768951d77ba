// Stand-in for the JNI layer of Mono.Android (Android.Runtime.JNIEnv, JValue, JNINativeWrapper,
// JniHandleOwnership, XAPeerMembers, IJavaObject). There is no Java VM here: a handle is a number from
// a managed table that maps it to its managed peer or string, so handles round-trip between managed
// calls. Calls into Java are inert (void calls do nothing, others return the default value), except
// CallObjectMethod on a peer of this stand-in's own classes (see there).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    /// <summary>The managed table behind the handles.</summary>
    static class JniHandles
    {
        static long last;
        static readonly ConcurrentDictionary<IntPtr, object> values = new ConcurrentDictionary<IntPtr, object>();

        public static IntPtr New(object value = null)
        {
            var h = new IntPtr(Interlocked.Increment(ref last));
            values[h] = value;
            return h;
        }

        /// <summary>A managed peer is held weakly, so the table does not keep it alive.</summary>
        public static void Set(IntPtr handle, object value)
        {
            if (handle != IntPtr.Zero)
                values[handle] = value is IJavaObject ? new WeakReference(value) : value;
        }

        public static object Get(IntPtr handle)
        {
            if (handle == IntPtr.Zero || !values.TryGetValue(handle, out var v))
                return null;
            return v is WeakReference w ? w.Target : v;
        }

        public static void Remove(IntPtr handle) => values.TryRemove(handle, out _);

        public static void Release(IntPtr handle)
        {
            // Only plain values (strings, collections) go; a managed peer keeps its handle.
            if (handle != IntPtr.Zero && values.TryGetValue(handle, out var v) && !(v is WeakReference) && !(v is ClassName))
                values.TryRemove(handle, out _);
        }

        static readonly ConcurrentDictionary<string, IntPtr> classes = new ConcurrentDictionary<string, IntPtr>();

        public static IntPtr Class(string jniName) => classes.GetOrAdd(jniName, n => New(new ClassName(n)));

        public sealed class ClassName
        {
            public ClassName(string name) { Name = name; }
            public string Name { get; }
        }
    }

    public struct JValue
    {
        readonly long bits;

        public JValue(bool value) { bits = value ? 1 : 0; }
        public JValue(int value) { bits = value; }
        public JValue(long value) { bits = value; }
        public JValue(float value) { bits = BitConverter.DoubleToInt64Bits(value); }
        public JValue(double value) { bits = BitConverter.DoubleToInt64Bits(value); }
        public JValue(IntPtr value) { bits = value.ToInt64(); }
        public JValue(IJavaObject value) { bits = value == null ? 0 : value.Handle.ToInt64(); }

        internal object As(Type type)
        {
            if (type == typeof(bool)) return bits != 0;
            if (type == typeof(int)) return (int)bits;
            if (type == typeof(long)) return bits;
            if (type == typeof(float)) return (float)BitConverter.Int64BitsToDouble(bits);
            if (type == typeof(double)) return BitConverter.Int64BitsToDouble(bits);
            if (type == typeof(IntPtr)) return new IntPtr(bits);
            return JniHandles.Get(new IntPtr(bits));
        }
    }

    /// <summary>Java collections passed by handle: the handle holds a copy of the managed collection.</summary>
    public class JavaList<T> : Java.Lang.Object
    {
        /// <summary>
        /// Returns a detached copy, so changes to the result never reach the collection behind the
        /// handle, and transfer is ignored; Mono.Android's JavaList, JavaSet and JavaDictionary
        /// (the same here) give a live wrapper over the Java collection instead.
        /// </summary>
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            JniHandles.Get(handle) is IEnumerable<T> items ? new List<T>(items) : null;

        public static IntPtr ToLocalJniHandle(IList<T> items) => items == null ? IntPtr.Zero : JniHandles.New(new List<T>(items));
    }

    public class JavaSet<T> : Java.Lang.Object
    {
        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            JniHandles.Get(handle) is IEnumerable<T> items ? new HashSet<T>(items) : null;

        public static IntPtr ToLocalJniHandle(ICollection<T> items) => items == null ? IntPtr.Zero : JniHandles.New(new HashSet<T>(items));
    }

    public class JavaDictionary<K, V> : Java.Lang.Object
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            JniHandles.Get(handle) is IDictionary<K, V> map ? new Dictionary<K, V>(map) : null;

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> map) => map == null ? IntPtr.Zero : JniHandles.New(new Dictionary<K, V>(map));
    }

    /// <summary>
    /// CreateDelegate returns the delegate unchanged; Mono.Android wraps it so that an exception
    /// thrown while Java is calling in is caught there rather than crossing into Java.
    /// </summary>
    public static class JNINativeWrapper
    {
        /// <summary>Java calls into these delegates; with no VM they are only built and kept.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg ?? throw new ArgumentNullException(nameof(dlg));
    }

    public static class JNIEnv
    {
        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : JniHandles.New(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var v = JniHandles.Get(value);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JniHandles.Release(value);
            return v as string ?? (v as Java.Lang.ICharSequence)?.ToString();
        }

        public static IntPtr ToLocalJniHandle(object value)
        {
            switch (value)
            {
                case null: return IntPtr.Zero;
                case IJavaObject j: return j.Handle;
                case string s: return NewString(s);
                default: return JniHandles.New(value);
            }
        }

        public static void DeleteLocalRef(IntPtr handle) => JniHandles.Release(handle);

        /// <summary>
        /// Returns the very same handle, where JNI makes a new global reference; so DeleteGlobalRef
        /// has nothing to free and does nothing.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr handle) => handle;

        public static void DeleteGlobalRef(IntPtr handle)
        {
        }

        public static IntPtr FindClass(string classname) => JniHandles.Class(classname.Replace('.', '/'));

        public static IntPtr GetObjectClass(IntPtr handle) => JniHandles.Class(ClassNameOf(handle).Replace('.', '/'));

        public static string GetClassNameFromInstance(IntPtr handle) => ClassNameOf(handle).Replace('/', '.');

        static string ClassNameOf(IntPtr handle)
        {
            var v = JniHandles.Get(handle);
            if (v is string)
                return "java/lang/String";
            var reg = v?.GetType().GetCustomAttributes(typeof(RegisterAttribute), true).OfType<RegisterAttribute>().FirstOrDefault();
            return reg?.Name ?? "java/lang/Object";
        }

        public static bool IsInstanceOf(IntPtr handle, IntPtr klass)
        {
            var name = (JniHandles.Get(klass) as JniHandles.ClassName)?.Name;
            var v = JniHandles.Get(handle);
            if (v == null || name == null)
                return false;
            return v.GetType().GetInterfaces().Concat(Ancestors(v.GetType()))
                .SelectMany(t => t.GetCustomAttributes(typeof(RegisterAttribute), false).OfType<RegisterAttribute>())
                .Any(r => r.Name == name);
        }

        static System.Collections.Generic.IEnumerable<Type> Ancestors(Type t)
        {
            for (; t != null; t = t.BaseType)
                yield return t;
        }

        /// <summary>
        /// The class handle is ignored: the same name and signature give the same ID on any class,
        /// and a method that does not exist is never reported, unlike JNI, which fails the lookup.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => JniHandles.Class(name + signature);

        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) => JniHandles.Class(name + signature);

        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature) => JniHandles.Class(name + ":" + signature);

        /// <summary>
        /// Always zero, so every static object field reads as null here instead of the field's Java
        /// value.
        /// </summary>
        public static IntPtr GetStaticObjectField(IntPtr kls, IntPtr fieldID) => IntPtr.Zero;

        public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] args) => JniHandles.New();

        public static IntPtr StartCreateInstance(IntPtr kls, IntPtr methodID, params JValue[] args) => JniHandles.New();

        public static void FinishCreateInstance(IntPtr instance, string signature, params JValue[] args)
        {
        }

        public static void CallVoidMethod(IntPtr handle, IntPtr methodID, params JValue[] args)
        {
        }

        public static unsafe void CallVoidMethod(IntPtr handle, IntPtr methodID, JValue* args)
        {
        }

        /// <summary>
        /// The Java side of this stand-in's own classes: a method ID names a member marked
        /// [Register(name, signature)] on a Mono.Android stand-in type, which is called on the peer.
        /// Any other call finds no Java code and returns null.
        /// </summary>
        public static IntPtr CallObjectMethod(IntPtr handle, IntPtr methodID, params JValue[] args) =>
            ToLocalJniHandle(CallStandIn(handle, methodID, args));

        static object CallStandIn(IntPtr handle, IntPtr methodID, JValue[] args)
        {
            var peer = JniHandles.Get(handle);
            var member = (JniHandles.Get(methodID) as JniHandles.ClassName)?.Name;
            if (peer == null || member == null)
                return null;
            var method = peer.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(m => m.DeclaringType.Assembly == typeof(JNIEnv).Assembly &&
                    m.GetCustomAttributes(typeof(RegisterAttribute), false).OfType<RegisterAttribute>().Any(r => r.Name + r.Signature == member));
            if (method == null)
                return null;
            var parameters = method.GetParameters();
            return method.Invoke(peer, parameters.Select((p, i) => args[i].As(p.ParameterType)).ToArray());
        }

        public static unsafe IntPtr CallObjectMethod(IntPtr handle, IntPtr methodID, JValue* args) => IntPtr.Zero;

        public static int CallIntMethod(IntPtr handle, IntPtr methodID, params JValue[] args) => 0;

        public static unsafe int CallIntMethod(IntPtr handle, IntPtr methodID, JValue* args) => 0;

        public static bool CallBooleanMethod(IntPtr handle, IntPtr methodID, params JValue[] args) => false;

        public static unsafe bool CallBooleanMethod(IntPtr handle, IntPtr methodID, JValue* args) => false;

        public static IntPtr CallStaticObjectMethod(IntPtr kls, IntPtr methodID, params JValue[] args) => IntPtr.Zero;

        public static unsafe IntPtr CallStaticObjectMethod(IntPtr kls, IntPtr methodID, JValue* args) => IntPtr.Zero;

        public static Array GetArray(IntPtr arrayPtr, JniHandleOwnership transfer, Type elementType)
        {
            var v = JniHandles.Get(arrayPtr) as Array;
            if (v == null)
                return null;
            var copy = Array.CreateInstance(elementType, v.Length);
            Array.Copy(v, copy, v.Length);
            return copy;
        }
    }

    /// <summary>Peer members of a bound Java type.</summary>
    public class XAPeerMembers : Java.Interop.JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType)
            : base(jniPeerTypeName, managedPeerType)
        {
        }

        /// <summary>
        /// isInterface is dropped here, while Mono.Android passes it on to the base members.
        /// </summary>
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface)
            : base(jniPeerTypeName, managedPeerType)
        {
        }
    }
}
