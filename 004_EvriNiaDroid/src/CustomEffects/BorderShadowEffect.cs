/*
 * Registers an effect named "BorderShadowEffect" under the "TMB" group. When it attaches to an
 * element that carries an EvriNia.Effects.BorderEffect, it swaps the native ImageView's bitmap for
 * a copy drawn by DrowBorder. That copy is rotated 10 degrees around its center, with a stroked
 * frame whose color depends on the local hour, whose width depends on the device idiom, and whose
 * corners depend on the Android release. DrowBorder reconfigures the shared static stroke paint on
 * every call and recycles the bitmap it is given. Any failure while attaching is caught and
 * written to the console.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using System;
using System.Linq;
using EvriNia.Controls;
using EvriNia.Droid.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ResolutionGroupName("TMB")]
[assembly: ExportEffect(typeof(EvriNia.Droid.CustomEffects.BorderShadowEffect), "BorderShadowEffect")]
namespace EvriNia.Droid.CustomEffects
{
    internal class BorderShadowEffect : PlatformEffect
    {
        /// <summary>
        /// These paints are static and shared by every attached effect. DrowBorder overwrites
        /// sStrokePaint's settings on each call, so the paint keeps whatever the last call set.
        /// </summary>
        static Paint sPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.FilterBitmap);
        static Paint sStrokePaint = new Paint(PaintFlags.AntiAlias);
        static Paint sNumPaint = new Paint(PaintFlags.LinearText);

        protected override void OnAttached()
        {
            try
            {
                ImageView Control = this.Control as ImageView;
                // Only the first BorderEffect on the Forms element counts; with none attached, the
                // image is left as it is.
                EvriNia.Effects.BorderEffect effect = (EvriNia.Effects.BorderEffect)Element.Effects.FirstOrDefault(e => e is EvriNia.Effects.BorderEffect);
                if (effect != null)
                {
                    var radius = effect.Radius;
                    var distanceX = effect.DistanceX;
                    var distanceY = effect.DistanceY;

                    Android.Graphics.Color androidColor = effect.Color.ToAndroid();
                    
                    // The cast expects the drawable to be a BitmapDrawable. Any other drawable, or
                    // a control that is not an ImageView, throws and ends up in the catch below.
                    Bitmap result = ((BitmapDrawable)Control.Drawable).Bitmap;
                    Control.SetImageBitmap(DrowBorder(result));
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Cannot set property on attached control. Error: {0}", ex.Message);
            }
        }

        protected override void OnDetached()
        {
    
        }

        /// <summary>
        /// Returns a new ARGB_8888 bitmap and recycles the source, so callers must not use the
        /// source afterwards.
        /// </summary>
        public static Bitmap DrowBorder(Bitmap source)
        {
            double degree = 10;
            int srcWidth = source.Width;
            int srcHeight = source.Height;

            // Math.Cos and Math.Sin take radians, so the angle is converted from degrees to match
            // canvas.Rotate below.
            double cos = Math.Abs(Math.Cos(degree * Math.PI / 180.0));
            double sin = Math.Abs(Math.Sin(degree * Math.PI / 180.0));

            // Adds 20 px of margin so the frame, which extends 1–2 px past the image, still fits
            // after rotation.
            int newRealWidth = srcWidth + 20;
            int newRealHeight = srcHeight + 20;

            // Gives the bounding box of the rotated rectangle. Example: a 100x100 source becomes
            // 120x120; 120·0.1736 + 120·0.9848 ≈ 139.0, so the result is 139x139.
            int newWidth = (int)(newRealHeight * sin + newRealWidth * cos);
            int newHeight = (int)(newRealWidth * sin + newRealHeight * cos);

            // Centers the source in the larger bitmap; in the 100x100 example, dx = dy = (139 −
            // 100) / 2 = 19.5.
            float dx = (newWidth - srcWidth) / 2.0f;
            float dy = (newHeight - srcHeight) / 2.0f;

            Bitmap bitmap = Bitmap.CreateBitmap(newWidth, newHeight, Bitmap.Config.Argb8888);

            Canvas canvas = new Canvas(bitmap);

            // Rotates by 10 degrees around the center, the same angle as degree above.
            // Canvas.Rotate takes degrees, so both the bitmap and the frame drawn afterwards come
            // out tilted.
            canvas.Rotate(10, newWidth / 2f, newHeight / 2f);
            canvas.DrawBitmap(source, dx, dy, sPaint);

            sStrokePaint.AntiAlias = true;
            sStrokePaint.Dither = true;
            sStrokePaint.FilterBitmap = true;
            sStrokePaint.SetStyle(Paint.Style.Stroke);

            var TimeOfDay = DateTime.Now.TimeOfDay;
            string strTimeOfDay = string.Empty;

            // Hours 8 through 19 take the dark blue; 19:59 still qualifies, while 20:00 and 07:59
            // take the light blue.
            if (TimeOfDay.Hours < 20 && TimeOfDay.Hours >= 8)
            {
                sStrokePaint.Color = Xamarin.Forms.Color.FromHex("#08488e").ToAndroid();
            }
            else
            {
                sStrokePaint.Color = Xamarin.Forms.Color.FromHex("#4CB0FE").ToAndroid();
            }

            // Phones get a 6 px stroke; every other idiom gets 12 px.
            if (Xamarin.Forms.Device.Idiom.Equals(TargetIdiom.Phone))
            {
                sStrokePaint.StrokeWidth = 6;
            }
            else
            {
                sStrokePaint.StrokeWidth = 12;
            }

            // The float-coordinate DrawRoundRect overload needs API 21, so releases whose version
            // string starts with "4" draw a square-cornered frame instead.
            if (Android.OS.Build.VERSION.Release.StartsWith("4"))
            {
                // The frame reaches 1 px outside the image on the left and top and 2 px outside on
                // the right and bottom.
                canvas.DrawRect(dx - 1, dy - 1, dx + srcWidth + 2, dy + srcHeight + 2, sStrokePaint);
            }
            else
            {
                canvas.DrawRoundRect(dx - 1, dy - 1, dx + srcWidth + 2, dy + srcHeight + 2, 15, 15, sStrokePaint);

            }

            source.Recycle();

            return bitmap;

        }

    }
}
