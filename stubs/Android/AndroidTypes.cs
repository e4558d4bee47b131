// Stand-in for the Android platform (Mono.Android): the Android.* types the bindings name (Android.App,
// Content, Media, Net, OS, Util, Views, Widget). Plain: no members beyond the peer constructors; a view
// draws nothing.
using System;
using Android.Runtime;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class UsesSdkAttribute : Attribute
    {
        public int MinSdkVersion { get; set; }
        public int TargetSdkVersion { get; set; }
    }
}

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object { }
}

namespace Android.Media
{
    public sealed class MediaFormat : Java.Lang.Object { }
}

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object { }
}

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
        public interface ICallback : IJavaObject { }
    }

    public sealed class Looper : Java.Lang.Object { }
    public sealed class Message : Java.Lang.Object { }
}

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject { }
    public class Pair : Java.Lang.Object { }
    public class SparseArray : Java.Lang.Object { }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public abstract class ViewGroup : View
    {
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class Surface : Java.Lang.Object { }
}

namespace Android.Widget
{
    public class RelativeLayout : Android.Views.ViewGroup
    {
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
