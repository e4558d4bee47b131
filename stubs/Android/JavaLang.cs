// Stand-in for the Android platform (Mono.Android): java.lang.Object (the peer base of every bound class),
// Throwable and the other Java.Lang, Java.IO, Java.Nio and Java.Util types the bindings name.
// Plain: a peer holds the handle it is given (IntPtr.Zero here) and GetObject finds no peer.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { SetHandle(handle, transfer); }

        public IntPtr Handle { get; private set; }
        public JniObjectReference PeerReference => new JniObjectReference(Handle);
        public virtual JniPeerMembers JniPeerMembers => _members;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { Handle = value; }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { Handle = IntPtr.Zero; }
    }

    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string Name() => null;
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { }
    }

    public class Exception : Throwable { }
    public class RuntimeException : Exception { }

    public interface IRunnable : IJavaObject { }

    public sealed class Float : Object { }
    public sealed class Math : Object { }
    public sealed class StringBuilder : Object { }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception { }
    public class File : Java.Lang.Object { }
    public class BufferedInputStream : Java.Lang.Object { }
}

// The bindings' files import these two namespaces; a namespace exists only through a type.
namespace Java.Nio
{
    public abstract class ByteBuffer : Java.Lang.Object { }
}

namespace Java.Nio.Channels
{
    public abstract class FileChannel : Java.Lang.Object { }
}

namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object { }
    public class Date : Java.Lang.Object { }
}

namespace Java.Util.Concurrent
{
    public class ConcurrentHashMap : Java.Lang.Object { }
}
