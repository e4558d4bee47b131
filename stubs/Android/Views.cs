// Stand-in for the Android platform (Mono.Android): Android.Views, Android.Views.InputMethods,
// Android.Widget, Android.Graphics, Android.Media, Android.Net, Android.Provider, Android.Resource, Org.Json,
// and the Android Support library's Android.Support.V4 types. Plain: a view draws nothing and has no size,
// a bitmap decodes to nothing, a sound plays nothing; a view's click runs its Click handlers.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android
{
    /// <summary>
    /// Members here mostly return fixed values or keep what they are given, so the notes below mark
    /// where a call does less than Android's.
    /// </summary>
    public static class Resource
    {
        public static class Id
        {
            public const int Content = 16908290;
        }
    }
}

namespace Android.Views
{
    public enum SoftInput
    {
        AdjustResize = 16,
    }

    public enum Keycode
    {
        Back = 4,
        Enter = 66,
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
        public bool IsTracking { get; private set; }
        /// <summary>
        /// Always false here, unlike Android, which reports whether the key press was canceled.
        /// </summary>
        public bool IsCanceled => false;

        public void StartTracking() { IsTracking = true; }

        /// <summary>The up event that ends a press; it is tracked when the down event was.</summary>
        public KeyEvent Up() => new KeyEvent(KeyEventActions.Up, KeyCode) { IsTracking = IsTracking };
    }

    public class Window : Java.Lang.Object
    {
        public SoftInput SoftInputMode { get; private set; }

        public void SetSoftInputMode(SoftInput mode) { SoftInputMode = mode; }
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        public event EventHandler GlobalLayout;
    }

    public partial class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; }
        public int Height => 0;
        public int ScrollY { get; set; }
        /// <summary>
        /// Gives the view itself here, unlike Android, which returns the topmost view of its
        /// hierarchy.
        /// </summary>
        public View RootView => this;
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();
        public IBinder WindowToken => null;

        public event EventHandler Click;

        public View FindFocus() => null;
        public void ClearFocus() { }
        /// <summary>
        /// Leaves the array unchanged, unlike Android, which writes the view's screen x and y into
        /// it; the rectangle below is likewise left unfilled.
        /// </summary>
        public void GetLocationOnScreen(int[] location) { }
        public void GetWindowVisibleDisplayFrame(Graphics.Rect outRect) { }
        public void ScrollTo(int x, int y) { ScrollY = y; }
        public void RequestLayout() { }

        public bool HasOnClickListeners => Click != null;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }
    }

    public abstract partial class ViewGroup : View
    {
        protected ViewGroup(Context context) : base(context) { }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public class LayoutParams : Java.Lang.Object
        {
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams { }
    }

    public class Surface : Java.Lang.Object { }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
    }

    /// <summary>No soft keyboard shows on this device, so there is none to hide.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager() { }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
    }
}

namespace Android.Widget
{
    public partial class FrameLayout : Android.Views.ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }

        public new class LayoutParams : MarginLayoutParams { }
    }

    public partial class RelativeLayout : Android.Views.ViewGroup
    {
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class TextView : Android.Views.View
    {
        public TextView(Context context) : base(context) { }

        public string Text { get; set; }
    }

    public partial class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public partial class ImageView : Android.Views.View
    {
        public ImageView(Context context) : base(context) { }

        /// <summary>
        /// The stand-in's record of the picture the app last gave the view (a URL, a file, a
        /// resource's name, "(bitmap)"), which the device names since it draws nothing.
        /// </summary>
        public string Picture { get; set; }
    }
}

namespace Android.Graphics
{
    public class Rect : Java.Lang.Object
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }

    public class Matrix : Java.Lang.Object
    {
        public bool PreRotate(float degrees) => true;
    }

    public sealed partial class Bitmap : Java.Lang.Object
    {
        Bitmap() { }

        public int Width => 0;
        public int Height => 0;

        /// <summary>
        /// Returns the source unchanged, ignoring the region and matrix, unlike Android, which
        /// applies them.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter) => source;

        /// <summary>
        /// Writes nothing and returns false, which Android returns only when compression fails.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, System.IO.Stream stream) => false;

        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat() { }

            public static CompressFormat Jpeg { get; } = new CompressFormat();
        }
    }

    /// <summary>Decodes nothing: there is no image codec on this device.</summary>
    public static partial class BitmapFactory
    {
        /// <summary>
        /// Leaves OutWidth and OutHeight unset even with InJustDecodeBounds, unlike Android, which
        /// fills them from the file's header.
        /// </summary>
        public static Bitmap DecodeFile(string pathName, Options opts) => null;

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => null;

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }
    }
}

namespace Android.Media
{
    public sealed class MediaFormat : Java.Lang.Object { }

    public class MediaPlayer : Java.Lang.Object { }

    public enum Stream
    {
        Music = 3,
    }

    /// <summary>Loads and plays nothing (no audio device); each load gets a new sound id.</summary>
    public class SoundPool : Java.Lang.Object
    {
        int lastId;

        public SoundPool(int maxStreams, Stream streamType, int srcQuality) { }

        public int Load(Context context, int resId, int priority) => ++lastId;

        /// <summary>
        /// Returns 0, which Android uses to mean the sound failed to play.
        /// </summary>
        public int Play(int soundID, float leftVolume, float rightVolume, int priority, int loop, float rate) => 0;

        public bool Unload(int soundID) => soundID > 0 && soundID <= lastId;
    }

    /// <summary>Reads no tags: there is no image codec on this device.</summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        public ExifInterface(string filename) { }

        public string GetAttribute(string tag) => null;
    }
}

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        public abstract string Path { get; }

        public abstract string GetQueryParameter(string key);

        public static Uri Parse(string uriString) => new StringUri(uriString);

        public static Uri FromParts(string scheme, string ssp, string fragment)
            => new StringUri(scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));

        sealed class StringUri : Uri
        {
            readonly string text;

            public StringUri(string text) { this.text = text; }

            public override string Path => System.Uri.TryCreate(text, UriKind.Absolute, out var uri) ? uri.AbsolutePath : null;

            public override string GetQueryParameter(string key)
            {
                var query = System.Uri.TryCreate(text, UriKind.Absolute, out var uri) ? uri.Query.TrimStart('?') : "";
                foreach (var pair in query.Split('&'))
                {
                    var parts = pair.Split(new[] { '=' }, 2);
                    if (System.Uri.UnescapeDataString(parts[0]) == key)
                        return parts.Length > 1 ? System.Uri.UnescapeDataString(parts[1].Replace('+', ' ')) : "";
                }
                return null;
            }

            public override string ToString() => text;
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionSettings = "android.settings.SETTINGS";
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}

namespace Org.Json
{
    public class JSONObject : Java.Lang.Object { }
}

namespace Android.Support.V4.View
{
    public partial class ViewPager : Android.Views.ViewGroup
    {
        public ViewPager(Context context) : base(context) { }
    }
}

namespace Android.Support.V4.App
{
    /// <summary>
    /// Builds notifications with the fields the status bar shows (title and text).
    /// </summary>
    public class NotificationCompat : Java.Lang.Object
    {
        public abstract class Style : Java.Lang.Object { }

        public class BigTextStyle : Style
        {
            public BigTextStyle BigText(string text) => this;
            public BigTextStyle SetSummaryText(string text) => this;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Android.App.Notification notification = new Android.App.Notification();

            public Builder(Context context, string channelId) { }

            public Builder SetOnlyAlertOnce(bool onlyAlertOnce) => this;
            public Builder SetContentIntent(Android.App.PendingIntent intent) => this;
            public Builder SetAutoCancel(bool autoCancel) => this;
            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetBadgeIconType(int icon) => this;
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetPriority(int pri) => this;
            public Builder SetLargeIcon(Android.Graphics.Bitmap icon) => this;
            public Builder SetStyle(Style style) => this;
            /// <summary>
            /// Every call returns the same notification, which later setter calls go on changing,
            /// unlike Android, which builds a new one each time.
            /// </summary>
            public Android.App.Notification Build() => notification;
        }
    }
}
