// Stand-in for the Android platform (Mono.Android): Java.Interop, the JNI layer that bindings call through
// (peer member tables, method and field thunks, object references, argument values).
// Plain: there is no Java VM here, so every call returns its default and every reference is IntPtr.Zero.
using System;

namespace Java.Interop
{
    /// <summary>
    /// A peer created through these tables gets a zero reference from StartCreateInstance, and
    /// FinishCreateInstance leaves it as it is.
    /// </summary>
    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
    }

    public struct JniArgumentValue
    {
        /// <summary>
        /// The constructors drop their value, unlike Java.Interop, which keeps it to pass to the
        /// JNI call.
        /// </summary>
        public JniArgumentValue(IntPtr value) { }
        public JniArgumentValue(bool value) { }
        public JniArgumentValue(int value) { }
        public JniArgumentValue(long value) { }
        public JniArgumentValue(float value) { }
    }

    public sealed class JniType
    {
        /// <summary>
        /// The class name is never looked up, unlike Java.Interop, which finds the Java class by
        /// it.
        /// </summary>
        public JniType(string classname) { }
        public JniObjectReference PeerReference => default;
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerType = new JniType(jniPeerTypeName);
            ManagedPeerType = managedPeerType;
        }

        public JniType JniPeerType { get; }
        public Type ManagedPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; } = new JniInstanceMethods();
        public JniStaticMethods StaticMethods { get; } = new JniStaticMethods();
        public JniInstanceFields InstanceFields { get; } = new JniInstanceFields();
        public JniStaticFields StaticFields { get; } = new JniStaticFields();
    }

    public sealed unsafe class JniInstanceMethods
    {
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => default;
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }
        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
        public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        public float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
    }

    public sealed unsafe class JniStaticMethods
    {
        public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) { }
        public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => default;
        public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => default;
        public long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters) => default;
        public float InvokeSingleMethod(string encodedMember, JniArgumentValue* parameters) => default;
        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => default;
    }

    public sealed class JniInstanceFields
    {
        public int GetInt32Value(string encodedMember, IJavaPeerable self) => default;
        public long GetInt64Value(string encodedMember, IJavaPeerable self) => default;
        public float GetSingleValue(string encodedMember, IJavaPeerable self) => default;
        public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => default;
        /// <summary>
        /// Writes are dropped, so reading the field back gives the default, unlike Java.Interop,
        /// which sets the Java field.
        /// </summary>
        public void SetValue(string encodedMember, IJavaPeerable self, int value) { }
        public void SetValue(string encodedMember, IJavaPeerable self, long value) { }
        public void SetValue(string encodedMember, IJavaPeerable self, float value) { }
        public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) { }
    }

    public sealed class JniStaticFields
    {
        public JniObjectReference GetObjectValue(string encodedMember) => default;
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) { TypeParameters = typeParameters; }
        public string[] TypeParameters { get; }
    }
}
