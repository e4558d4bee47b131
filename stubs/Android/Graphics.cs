// Stand-in for the Android platform (Mono.Android): the rest of Android.Graphics (Color, Paint, Canvas,
// Typeface, shaders, points) and Android.Graphics.Drawables that the Android head's renderers and effects
// use. Plain: a canvas draws nothing and a bitmap holds no pixels, but colours, paints and drawables keep
// what is set on them.
using System;
using Android.Content.Res;

namespace Android.Graphics
{
    /// <summary>An ARGB colour, as Android packs it in an int.</summary>
    public struct Color
    {
        public Color(int argb) { ToArgb = argb; }

        public Color(int r, int g, int b, int a) { ToArgb = (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff); }

        public int ToArgb { get; }

        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xff000000));
        public static Color White => new Color(unchecked((int)0xffffffff));
        public static Color Red => new Color(unchecked((int)0xffff0000));
        public static Color Blue => new Color(unchecked((int)0xff0000ff));
        public static Color Gray => new Color(unchecked((int)0xff888888));
        public static Color WhiteSmoke => new Color(unchecked((int)0xfff5f5f5));

        public static implicit operator int(Color color) => color.ToArgb;

        public override string ToString() => "#" + ToArgb.ToString("x8");
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        FilterBitmap = 2,
        Dither = 4,
        UnderlineText = 8,
        LinearText = 64,
    }

    public class Paint : Java.Lang.Object
    {
        public Paint() { }

        public Paint(PaintFlags flags) { Flags = flags; }

        public PaintFlags Flags { get; set; }
        public Color Color { get; set; }
        public float TextSize { get; set; }
        public float StrokeWidth { get; set; }
        public Typeface Typeface { get; private set; }
        public Shader Shader { get; private set; }
        public Style PaintStyle { get; private set; } = Style.Fill;

        public bool AntiAlias
        {
            get => Flags.HasFlag(PaintFlags.AntiAlias);
            set => Flags = value ? Flags | PaintFlags.AntiAlias : Flags & ~PaintFlags.AntiAlias;
        }

        public bool Dither
        {
            get => Flags.HasFlag(PaintFlags.Dither);
            set => Flags = value ? Flags | PaintFlags.Dither : Flags & ~PaintFlags.Dither;
        }

        public bool FilterBitmap
        {
            get => Flags.HasFlag(PaintFlags.FilterBitmap);
            set => Flags = value ? Flags | PaintFlags.FilterBitmap : Flags & ~PaintFlags.FilterBitmap;
        }

        public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;

        public Shader SetShader(Shader shader) => Shader = shader;

        public void SetStyle(Style style) { PaintStyle = style; }

        /// <summary>The width of the text at this size: there are no font metrics here, so an average glyph's.</summary>
        public float MeasureText(string text) => (text ?? "").Length * TextSize * 0.55f;

        public sealed class Style : Java.Lang.Object
        {
            Style() { }

            public static Style Fill { get; } = new Style();
            public static Style Stroke { get; } = new Style();
        }
    }

    /// <summary>A font read from the package's assets: the file must be there, as on a device.</summary>
    public class Typeface : Java.Lang.Object
    {
        Typeface(string path) { Path = path; }

        public string Path { get; }

        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            using (mgr.Open(path)) { }
            return new Typeface(path);
        }
    }

    public class Shader : Java.Lang.Object
    {
        public enum TileMode
        {
            Clamp = 0,
            Repeat = 1,
            Mirror = 2,
        }
    }

    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile) { }
    }

    /// <summary>Draws nothing: there is no display on this device.</summary>
    public class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap) { }

        public void Rotate(float degrees, float px, float py) { }
        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
        public void DrawRect(float left, float top, float right, float bottom, Paint paint) { }
        public void DrawRoundRect(float left, float top, float right, float bottom, float rx, float ry, Paint paint) { }
        public void DrawPaint(Paint paint) { }
        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) { }
        public void DrawCircle(float cx, float cy, float radius, Paint paint) { }
        public void DrawText(string text, float x, float y, Paint paint) { }
    }

    public class Point : Java.Lang.Object
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    public sealed partial class Bitmap
    {
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap();

        public void Recycle() { }

        public sealed class Config : Java.Lang.Object
        {
            Config() { }

            public static Config Argb8888 { get; } = new Config();
        }
    }

    public static partial class BitmapFactory
    {
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => null;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }

    public class BitmapDrawable : Drawable
    {
        public Bitmap Bitmap { get; set; }
    }

    /// <summary>A shape with a fill colour, corner radius and stroke; it keeps what is set.</summary>
    public class GradientDrawable : Drawable
    {
        public int FillColor { get; private set; }
        public float CornerRadius { get; private set; }
        public int StrokeWidth { get; private set; }
        public int StrokeColor { get; private set; }

        public void SetColor(int argb) { FillColor = argb; }

        public void SetCornerRadius(float radius) { CornerRadius = radius; }

        public void SetStroke(int width, int color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }
    }
}
