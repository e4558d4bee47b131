// Stand-in for the Android platform (Mono.Android): the rest of Android.Views, Android.Widget,
// Android.Text, Android.Util and Android.Content.Res that the Android head's renderers, adapters and cover
// flow use. Plain: a view draws nothing and has no size; it keeps what is set on it (text, tag,
// visibility, transforms, padding, background, picture), a view group keeps its children, and a layout
// inflates from the XML file the package ships for it (Resources/type/name.xml) to its views and ids.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2,
    }

    [Flags]
    public enum GravityFlags
    {
        Left = 3,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
    }

    public enum TextAlignment
    {
        Center = 4,
    }

    public enum ScrollbarStyles
    {
        InsideOverlay = 0,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        float x, y;

        public MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            this.x = x;
            this.y = y;
        }

        public MotionEventActions Action { get; }

        public float GetX() => x;
        public float GetY() => y;

        public void OffsetLocation(float deltaX, float deltaY)
        {
            x += deltaX;
            y += deltaY;
        }
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }

        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public partial class View
    {
        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }

            public bool HasFocus { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(Keycode keyCode, KeyEvent e)
            {
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        /// <summary>
        /// Defaults to 0 here, unlike Android, where a view with no id has View.NO_ID (-1).
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Always 0 in this stub, unlike Android, where it is the width the last layout pass gave
        /// the view.
        /// </summary>
        public int Width => 0;
        public Java.Lang.Object Tag { get; set; }
        public IViewParent Parent { get; internal set; }
        public ViewStates Visibility { get; set; }
        public float Rotation { get; set; }
        public float RotationY { get; set; }
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
        public float Alpha { get; set; } = 1;
        public Drawable Background { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool HasFocus { get; private set; }
        public bool Selected { get; set; }
        public bool LongClickable { get; set; }
        public bool HorizontalScrollBarEnabled { get; set; }
        public bool VerticalScrollBarEnabled { get; set; }
        public ScrollbarStyles ScrollBarStyle { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public string ContentDescription { get; set; }
        public int MinimumWidth { get; private set; }
        public int MinimumHeight { get; private set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public LayerType LayerType { get; private set; }

        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<KeyEventArgs> KeyPress;

        public virtual View FindViewById(int id) => Id == id ? this : null;

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        /// <summary>
        /// Ignores resid and keeps an empty Drawable, unlike Android, which loads the drawable
        /// resource.
        /// </summary>
        public void SetBackgroundResource(int resid) { Background = new Drawable(); }
        public void SetBackgroundDrawable(Drawable background) { Background = background; }
        public void SetBackground(Drawable background) { Background = background; }

        /// <summary>
        /// Android wraps the color in a ColorDrawable (or recolors one already set); this stub sets
        /// a GradientDrawable.
        /// </summary>
        public virtual void SetBackgroundColor(Color color)
        {
            var drawable = new GradientDrawable();
            drawable.SetColor(color);
            Background = drawable;
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public void SetMinimumWidth(int minWidth) { MinimumWidth = minWidth; }
        public void SetMinimumHeight(int minHeight) { MinimumHeight = minHeight; }
        public void SetLayerType(LayerType layerType, Paint paint) { LayerType = layerType; }
        /// <summary>
        /// Does nothing here, unlike Android, which schedules the view to be drawn again.
        /// </summary>
        public void Invalidate() { }

        /// <summary>Takes the focus when the view may have it, and tells the FocusChange handlers.</summary>
        public bool RequestFocus()
        {
            // Unlike Android, visibility and enabled state are not checked and no other view loses
            // the focus, so HasFocus never turns false again.
            if (!Focusable && !FocusableInTouchMode)
                return false;
            if (!HasFocus)
            {
                HasFocus = true;
                FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            }
            return true;
        }

        public virtual bool OnTouchEvent(MotionEvent e) => false;
        public virtual bool DispatchTouchEvent(MotionEvent e) => OnTouchEvent(e);
        public virtual bool OnHoverEvent(MotionEvent e) => false;
        public virtual void OnHoverChanged(bool hovered) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnFinishInflate() { }
        internal void FinishInflate() => OnFinishInflate();
        protected virtual void OnDraw(Canvas canvas) { }
        protected virtual void DispatchDraw(Canvas canvas) { }
    }

    public abstract partial class ViewGroup : IViewParent
    {
        readonly List<View> children = new List<View>();

        public int ChildCount => children.Count;
        public bool ClipChildren { get; private set; } = true;
        public bool ClipToPadding { get; private set; } = true;

        public virtual void AddView(View child)
        {
            children.Add(child);
            // Android throws IllegalStateException when the child already has a parent; this stub
            // adds it again without a check.
            child.Parent = this;
        }

        public virtual void RemoveView(View view)
        {
            if (children.Remove(view))
                view.Parent = null;
        }

        public void RemoveAllViews()
        {
            foreach (var child in children)
                child.Parent = null;
            children.Clear();
        }

        public override View FindViewById(int id)
        {
            var found = base.FindViewById(id);
            for (int i = 0; found == null && i < children.Count; i++)
                found = children[i].FindViewById(id);
            return found;
        }

        public void SetClipChildren(bool clipChildren) { ClipChildren = clipChildren; }
        public void SetClipToPadding(bool clipToPadding) { ClipToPadding = clipToPadding; }
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }
    }

    /// <summary>
    /// Inflates a layout from its XML file in the package: each element is a view of its class
    /// (android.widget's or android.view's by the short name, else the full name), with the id its
    /// android:id names, holding its child elements' views.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly System.Xml.Linq.XNamespace android = "http://schemas.android.com/apk/res/android";
        readonly Context context;

        LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var file = Android.App.ActivityThread.Current.ResourceFile(resource);
            if (file == null || !System.IO.File.Exists(file))
                throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + resource.ToString("x"));
            var view = Create(System.Xml.Linq.XDocument.Load(file).Root);
            if (attachToRoot)
                root.AddView(view);
            // Returns the inflated view even when it was attached, unlike Android, whose Inflate
            // returns root when attachToRoot is true.
            return view;
        }

        View Create(System.Xml.Linq.XElement element)
        {
            var name = element.Name.LocalName;
            var type = name.Contains('.')
                ? System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(View).Assembly).Assemblies.Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
                : typeof(View).Assembly.GetType("Android.Widget." + name) ?? typeof(View).Assembly.GetType("Android.Views." + name);
            if (type == null)
                throw new InflateException("Error inflating class " + name);
            var withAttributes = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            // The attribute set passed is null, so XML attributes other than android:id are
            // ignored, unlike Android, which hands the element's attributes to the constructor.
            var view = (View)(withAttributes != null ? withAttributes.Invoke(new object[] { context, null }) : Activator.CreateInstance(type, context));
            var id = ((string)element.Attribute(android + "id"))?.Split('/').Last();
            if (id != null)
                view.Id = context.Resources.GetIdentifier(id, "id", null);
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Create(child));
            view.FinishInflate();
            return view;
        }
    }

    public class InflateException : Exception
    {
        public InflateException(string message) : base(message) { }
    }

    public interface ISurfaceHolderCallback : IJavaObject
    {
        void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height);
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public interface ISurfaceHolder : IJavaObject
    {
        Surface Surface { get; }

        void AddCallback(ISurfaceHolderCallback callback);
    }

    /// <summary>A surface view whose surface is never created: there is no display.</summary>
    public class SurfaceView : View
    {
        public SurfaceView(Context context) : base(context) { }

        public ISurfaceHolder Holder { get; } = new SurfaceHolder();

        sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
        {
            readonly List<ISurfaceHolderCallback> callbacks = new List<ISurfaceHolderCallback>();

            public Surface Surface => null;

            /// <summary>
            /// Callbacks are kept but never called, unlike Android, which calls SurfaceCreated and
            /// SurfaceChanged once the surface exists.
            /// </summary>
            public void AddCallback(ISurfaceHolderCallback callback) { callbacks.Add(callback); }
        }
    }
}

namespace Android.Graphics
{
    public enum Format
    {
        Unknown = 0,
    }
}

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public partial class FrameLayout
    {
        public FrameLayout(Context context, IAttributeSet attrs) : base(context) { }
    }

    public partial class RelativeLayout
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public class LinearLayout : Android.Views.ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public partial class TextView
    {
        public enum BufferType
        {
            Normal = 0,
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public float TextSize { get; set; } = 14;
        public Typeface Typeface { get; set; }
        public PaintFlags PaintFlags { get; set; }
        public TextUtils.TruncateAt Ellipsize { get; set; }
        public Android.Views.GravityFlags Gravity { get; set; }
        public string Hint { get; set; }
        public InputTypes InputType { get; set; }
        public ColorStateList TextColors { get; private set; } = new ColorStateList(Color.Black);
        public ColorStateList HintTextColors { get; private set; } = new ColorStateList(Color.Gray);
        public int MaxLines { get; private set; } = int.MaxValue;
        public int MarqueeRepeatLimit { get; private set; } = 3;

        public void SetText(string text, BufferType type) { Text = text; }

        public void SetTextSize(ComplexUnitType unit, float size)
        {
            TextSize = TypedValue.ApplyDimension(unit, size, Context.Resources.DisplayMetrics);
        }

        public void SetTextColor(Color color) { TextColors = new ColorStateList(color); }
        public void SetTextColor(ColorStateList colors) { TextColors = colors; }
        public void SetHintTextColor(Color color) { HintTextColors = new ColorStateList(color); }
        public void SetMaxLines(int maxLines) { MaxLines = maxLines; }
        /// <summary>
        /// Sets only the maximum, unlike Android, where SetLines fixes both the minimum and maximum
        /// line count.
        /// </summary>
        public void SetLines(int lines) { MaxLines = lines; }
        public void SetSingleLine(bool singleLine) { MaxLines = singleLine ? 1 : int.MaxValue; }
        public void SetMarqueeRepeatLimit(int marqueeLimit) { MarqueeRepeatLimit = marqueeLimit; }
        /// <summary>
        /// Sets only the minimum width, unlike Android, where SetWidth fixes both the minimum and
        /// maximum width.
        /// </summary>
        public void SetWidth(int pixels) { SetMinimumWidth(pixels); }
        /// <summary>
        /// This and the next three setters do nothing here, unlike Android, where they change
        /// scrolling, shadow, text style and compound drawables.
        /// </summary>
        public void SetHorizontallyScrolling(bool whether) { }
        public void SetShadowLayer(float radius, float dx, float dy, Color color) { }
        public void SetTextAppearance(int resId) { }
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom) { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }

        public int SelectionStart { get; private set; }

        /// <summary>
        /// No range check here, unlike Android, which throws IndexOutOfBoundsException for an index
        /// past the text's length.
        /// </summary>
        public void SetSelection(int index) { SelectionStart = index; }
    }

    public partial class ImageView
    {
        public Drawable Drawable { get; private set; }

        public void SetImageResource(int resId)
        {
            Drawable = new Drawable();
            Picture = Context.Resources.GetResourceEntryName(resId);
        }

        public void SetImageBitmap(Bitmap bm)
        {
            Drawable = new BitmapDrawable { Bitmap = bm };
            Picture = "(bitmap)";
        }
    }

    /// <summary>A seek bar; a user's drag (none on this device) would raise ProgressChanged.</summary>
    public class SeekBar : Android.Views.View
    {
        public SeekBar(Context context) : base(context) { }

        public int Max { get; set; } = 100;
        /// <summary>
        /// Setting Progress neither clamps it to 0..Max nor raises ProgressChanged, unlike Android,
        /// which clamps and notifies with fromUser false.
        /// </summary>
        public int Progress { get; set; }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(int progress, bool fromUser)
            {
                Progress = progress;
                FromUser = fromUser;
            }

            public int Progress { get; }
            public bool FromUser { get; }
        }
    }

    /// <summary>The media controls over a player; they show nothing on this device.</summary>
    public class MediaController : FrameLayout
    {
        public MediaController(Context context) : base(context) { }

        public Android.Views.View Anchor { get; private set; }
        public IMediaPlayerControl Player { get; private set; }

        public void SetAnchorView(Android.Views.View view) { Anchor = view; }

        public void SetMediaPlayer(IMediaPlayerControl player) { Player = player; }

        public interface IMediaPlayerControl : IJavaObject { }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        MaskClass = 15,
        TextVariationUri = 16,
        TextVariationEmailAddress = 32,
        TextVariationPassword = 128,
        NumberVariationPassword = 16,
    }

    public static class TextUtils
    {
        public sealed class TruncateAt : Java.Lang.Object
        {
            TruncateAt() { }

            public static TruncateAt End { get; } = new TruncateAt();
            public static TruncateAt Marquee { get; } = new TruncateAt();
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text) { Text = text; }

        public string Text { get; }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                default: return value;
            }
        }
    }
}

namespace Android.Content.Res
{
    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(Color color) { DefaultColor = color; }

        public Color DefaultColor { get; }
    }
}
