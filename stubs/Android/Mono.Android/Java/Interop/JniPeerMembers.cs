// Stand-in for Java.Interop's peer-member API (JniPeerMembers, JniType, JniObjectReference,
// JniArgumentValue, IJavaPeerable, EventHelper). With no Java VM, creating an instance hands out a
// fresh handle from the managed table and member calls are inert.
using System;
using Android.Runtime;

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }

        JniPeerMembers JniPeerMembers { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        public bool IsValid => Handle != IntPtr.Zero;
    }

    public struct JniArgumentValue
    {
        readonly long bits;

        public JniArgumentValue(bool value) { bits = value ? 1 : 0; }
        public JniArgumentValue(sbyte value) { bits = value; }
        public JniArgumentValue(char value) { bits = value; }
        public JniArgumentValue(short value) { bits = value; }
        public JniArgumentValue(int value) { bits = value; }
        public JniArgumentValue(long value) { bits = value; }
        /// <summary>
        /// A float is widened to double before its bits are stored, unlike Java.Interop, whose
        /// JniArgumentValue keeps a float in its own 32-bit field of an overlapping layout.
        /// </summary>
        public JniArgumentValue(float value) { bits = BitConverter.DoubleToInt64Bits(value); }
        public JniArgumentValue(double value) { bits = BitConverter.DoubleToInt64Bits(value); }
        public JniArgumentValue(IntPtr value) { bits = value.ToInt64(); }
        public JniArgumentValue(JniObjectReference value) { bits = value.Handle.ToInt64(); }
        public JniArgumentValue(IJavaPeerable value) { bits = value == null ? 0 : value.PeerReference.Handle.ToInt64(); }
    }

    public sealed class JniType
    {
        internal JniType(string name)
        {
            Name = name;
            PeerReference = new JniObjectReference(JNIEnv.FindClass(name));
        }

        public string Name { get; }

        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        JniType type;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods();
            StaticMethods = new JniStaticMethods();
            StaticFields = new JniStaticFields();
        }

        public string JniPeerTypeName { get; }

        public Type ManagedPeerType { get; }

        public JniType JniPeerType => type ?? (type = new JniType(JniPeerTypeName));

        public JniInstanceMethods InstanceMethods { get; }

        public JniStaticMethods StaticMethods { get; }

        public JniStaticFields StaticFields { get; }
    }

    /// <summary>Instance members: creation hands out a handle; every Java call is inert.</summary>
    public sealed unsafe class JniInstanceMethods
    {
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) =>
            new JniObjectReference(JNIEnv.StartCreateInstance(constructorSignature, constructorSignature));

        /// <summary>
        /// Empty in this stub, whereas Java.Interop runs the Java constructor here with the
        /// parameters.
        /// </summary>
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
        {
        }

        /// <summary>
        /// Every instance call below returns default, false or 0 without running Java, where
        /// Java.Interop invokes the Java method and returns its result.
        /// </summary>
        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
        public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
        public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
        public float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;

        public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
        public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
        public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;

        public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
        public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
        public int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
        public float InvokeNonvirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
    }

    public sealed unsafe class JniStaticMethods
    {
        /// <summary>
        /// Static calls are inert in the same way.
        /// </summary>
        public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) { }
        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => default;
        public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => false;
        public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => 0;
        public float InvokeSingleMethod(string encodedMember, JniArgumentValue* parameters) => 0;
    }

    public sealed class JniStaticFields
    {
        public JniObjectReference GetObjectValue(string encodedMember) => default;
    }
}
