/*
 * Draws a bitmap rotated about its centre onto a larger transparent canvas for Picasso, optionally
 * framed by a coloured stroke. Picasso calls Transform, which passes the instance's properties to
 * the static ToRotated. The three Paint objects are static and shared by every instance and call,
 * and each bordered call reconfigures the stroke paint. ToRotated recycles the source bitmap, so
 * callers must not use it afterwards.
 */
using System;

using Android.Graphics;

using Square.Picasso;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;

namespace EvriNia.Droid.CustomRenderers
{
    public class RotateTransformationWithBorder : Java.Lang.Object, ITransformation
    {
        private static Paint sPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.FilterBitmap);
        private static Paint sStrokePaint = new Paint(PaintFlags.AntiAlias);
        private static Paint sNumPaint = new Paint(PaintFlags.LinearText);


        /// <summary>
        /// Defaults to 30 degrees, with the border drawn.
        /// </summary>
        public RotateTransformationWithBorder() : this(30)
        {
        }

        public RotateTransformationWithBorder(double degrees) : this(degrees, false, false)
        {
        }

        public RotateTransformationWithBorder(double degrees, bool ccw) : this(degrees, ccw, false)
        {
        }

        public RotateTransformationWithBorder(double degrees, bool ccw, bool resize)
        {
            Degrees = degrees;
            CCW = ccw;
            Resize = resize;
            DrawBorder = true;
        }

        /// <summary>
        /// The only constructor that can turn the border off.
        /// </summary>
        public RotateTransformationWithBorder(double degrees, bool ccw, bool resize, bool drawBorder)
        {
            Degrees = degrees;
            CCW = ccw;
            Resize = resize;
            DrawBorder = drawBorder;
        }

        public double Degrees { get; set; }

        public bool CCW { get; set; }

        public bool Resize { get; set; }

        public bool DrawBorder { get; set; }

        public string Key
        {
            get
            {
                // Picasso uses this string as the cache key for the transformed result, so it is
                // built from Degrees, CCW and Resize.
                return $"RotateTransformation,degrees={Degrees},ccw={CCW},resize={Resize}";
            }
        }

        public static Bitmap ToRotated(Bitmap source, double degrees, bool ccw, bool resize, bool drawBorder)
        {
            var degreesInRadians = DegreesToRadians(degrees);

            int width = source.Width;
            int height = source.Height;

            var cosine = Math.Abs(Math.Cos(degreesInRadians));
            var sine = Math.Abs(Math.Sin(degreesInRadians));

            var paddedWidth = width + 20;
            var paddedHeight = height + 20;

            // The canvas is the bounding box of the rotated image plus 10 pixels of padding per
            // side. For example, a 100x50 source at 30 degrees is padded to 120x70, giving
            // viewWidth (int)(35 + 103.92) = 138 and viewHeight (int)(60 + 60.62) = 120.
            int viewWidth = (int)(paddedHeight * sine + paddedWidth * cosine);
            int viewHeight = (int)(paddedWidth * sine + paddedHeight * cosine);

            // Centres the unpadded source on the canvas; in the example the offsets are 19 and 35.
            var xOffset = (viewWidth - width) / 2.0f;
            var yOffset = (viewHeight - height) / 2.0f;

            var decored = Bitmap.CreateBitmap(viewWidth, viewHeight, Bitmap.Config.Argb8888);
            var rotator = new Canvas(decored);

            // The rotation about the canvas centre applies to every later draw, so the bitmap and
            // its frame turn together.
            rotator.Rotate((float)degrees, viewWidth / 2.0f, viewHeight / 2.0f);
            if (drawBorder)
            {
                rotator.DrawBitmap(source, xOffset, yOffset, sPaint);
                sStrokePaint.AntiAlias = true;
                sStrokePaint.Dither = true;
                sStrokePaint.FilterBitmap = true;
                sStrokePaint.SetStyle(Paint.Style.Stroke);
                var clock = DateTime.Now.TimeOfDay;
                // The first colour is used from 08:00 to 19:59 local time, and the second
                // otherwise.
                if (clock.Hours < 20 && clock.Hours >= 8)
                {

                    sStrokePaint.Color = Xamarin.Forms.Color.FromHex("#08488e").ToAndroid();
                }
                else
                {
                    sStrokePaint.Color = Xamarin.Forms.Color.FromHex("#4CB0FE").ToAndroid();
                }

                if (Device.Idiom.Equals(TargetIdiom.Tablet))
                {
                    sStrokePaint.StrokeWidth = 5f;
                }
                else
                {
                    sStrokePaint.StrokeWidth = 6f;
                }

                // Release strings starting with "4" get a square-cornered frame; others get
                // corners with a radius of 15. The frame sits 2 pixels outside the bitmap on each
                // side.
                if (Android.OS.Build.VERSION.Release.StartsWith("4"))
                {
                    rotator.DrawRect(xOffset - 2, yOffset - 2, xOffset + width + 2, yOffset + height + 2, sStrokePaint);
                }
                else
                {
                    rotator.DrawRoundRect(xOffset - 2, yOffset - 2, xOffset + width + 2, yOffset + height + 2, 15, 15, sStrokePaint);
                }
            }
            else
            {
                rotator.DrawBitmap(source, xOffset - 5, yOffset, sPaint);
            }

            // Picasso expects a transformation that returns a new bitmap to recycle its input.
            source.Recycle();


            return decored;
        }

        private static double RadiansToDegrees(double angle)
        {
            return angle * (180.0 / Math.PI);
        }

        private static double DegreesToRadians(double angle)
        {
            return Math.PI * angle / 180.0;
        }

        Bitmap ITransformation.Transform(Bitmap p0)
        {
            return ToRotated(p0, Degrees, CCW, Resize, DrawBorder);
        }
    }
}
