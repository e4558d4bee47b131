/*
 * An image control that shows "up.jpg" at 150 by 150 and spins a full turn around its X axis on
 * each single tap, then sets its source again after half a second.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Controls
{
    public class MyImage : Image
    {
        /// <summary>
        /// Shared by every instance and incremented once per construction, so it counts the
        /// controls created so far.
        /// </summary>
        private static int i = 0;
        private int rotate;
        private TapGestureRecognizer gestureRecognizer;

        public MyImage()
        {
            var ran = new Random();

            WidthRequest = 150;
            HeightRequest = 150;
            if (i % 2 == 0)
                Source = "up.jpg";
            else
                Source = "up.jpg";

            i++;
            gestureRecognizer = new TapGestureRecognizer()
            {
                Command = new Command(async () =>
                {
                    await AnimateImage();
                }),
                NumberOfTapsRequired = 1
            };
            GestureRecognizers.Add(gestureRecognizer);
        }

        private async Task AnimateImage()
        {
            // The target angle accumulates (360, then 720), because rotating again to the same
            // absolute angle would not move the image.
            rotate += 360;
            this.Animate("Rotate", x =>
            {
                this.RotateXTo(rotate, 250, null);
            }, 16, 100);

            // Waits past the 250 ms rotation before setting the source.
            await Task.Delay(500);
            Source = "up.jpg";
        }
    }
}
