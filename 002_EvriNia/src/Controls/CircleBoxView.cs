/*
 * Draws a filled circle in one fixed colour on a Skia canvas, sized by the shared size provider.
 * The constructor requests the same provider value for height and width and subscribes the paint
 * handler. On each repaint the handler clears the surface and draws the circle centred in the
 * pixel size it is given.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using EvriNia.Utilities;

namespace EvriNia.Controls
{
    public class CircleBoxView : SKCanvasView
    {
        public CircleBoxView()
        {
            this.HeightRequest = ControlSizeProvider.SetCircleBoxViewSize();
            this.WidthRequest = ControlSizeProvider.SetCircleBoxViewSize();
            this.PaintSurface += this.OnCanvasViewPaintSurface;
        }

        void OnCanvasViewPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            var info = args.Info;
            var surface = args.Surface;
            var canvas = surface.Canvas;

            // Clear the canvas
            canvas.Clear();

            var paint = new SKPaint()
            {
                Style = SKPaintStyle.Stroke,
                StrokeWidth = 0,
            };

            // Fill replaces the Stroke style set in the initializer, so the circle is drawn solid
            // and the zero stroke width plays no part.
            paint.Style = SKPaintStyle.Fill;
            SKColor color = new SKColor(195, 217, 243);
            paint.Color = color;

            // The radius is half the height, so on a surface wider than it is tall the circle does
            // not span the width. Integer division drops odd pixels: a 101 px height gives a
            // centre y and a radius of 50.
            canvas.DrawCircle(info.Width / 2, info.Height / 2, info.Height / 2, paint);
        }
    }
}
