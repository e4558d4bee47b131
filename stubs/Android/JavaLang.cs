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

        public static implicit operator Object(string value) => value == null ? null : new JavaString(value);

        public static implicit operator Object(int? value) => value == null ? null : new Integer(value.Value);
    }

    public sealed class Integer : Object
    {
        readonly int value;

        public Integer(int value) { this.value = value; }


        public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A Java string, as a string is handed to a Java.Lang.Object parameter or value.
    /// </summary>
    sealed class JavaString : Object
    {
        readonly string value;

        public JavaString(string value) { this.value = value; }

        public override string ToString() => value;
    }

    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string Name() => null;
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public class RuntimeException : Exception { }

    public interface IRunnable : IJavaObject { }

    public sealed class Float : Object { }

    public sealed class Boolean : Object
    {
        readonly bool value;

        public Boolean(bool value) { this.value = value; }

        public override string ToString() => value ? "true" : "false";

        public static explicit operator Boolean(bool value) => new Boolean(value);
    }

    public sealed class Math : Object
    {
        public static double Sqrt(double a) => System.Math.Sqrt(a);
        public static double Pow(double a, double b) => System.Math.Pow(a, b);
    }

    /// <summary>
    /// The runtime's memory figures are this process's managed heap.
    /// </summary>
    public class Runtime : Object
    {
        static readonly Runtime runtime = new Runtime();

        public static Runtime GetRuntime() => runtime;

        public long MaxMemory() => GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;

        public long TotalMemory() => GC.GetTotalMemory(false);
    }

    public static class JavaSystem
    {
        /// <summary>
        /// Ends the app's process: its main looper stops (the device program sees the app gone).
        /// </summary>
        public static void Exit(int status) => Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
    }
    public sealed class StringBuilder : Object { }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }
    /// <summary>
    /// A path on the device's file system, which here is this machine's.
    /// </summary>
    public class File : Java.Lang.Object
    {
        public File(string pathname) { Path = pathname; }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);

        public override string ToString() => Path;
    }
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
