/*
 * Draws RoundedCornerButton as a pill with one line of centred text in a fixed heavy font. A
 * GradientDrawable with a 100px corner radius, a fill and a border stroke replaces the native
 * background. That same drawable is kept in gd and recoloured as the element's properties change,
 * so error, border, enabled and background changes all edit it instead of creating a new one. The
 * greyedOut flag set on IsEnabled changes is read again when other properties change.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using EvriNia.Controls;
using EvriNia.DAL.Models;
using EvriNia.Droid.CustomRenderers;
using EvriNia.Droid.Common;
using Color = Xamarin.Forms.Color;

[assembly: ExportRenderer(typeof(RoundedCornerButton), typeof(NativeRoundCornerButtonRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    public class NativeRoundCornerButtonRenderer : ButtonRenderer
    {
        public NativeRoundCornerButtonRenderer(Context context) : base(context)
        {

        }

        RoundedCornerButton roundedBtn;
        GradientDrawable gd;
        int borderWidth = 5;
        /// <summary>
        /// Set on IsEnabled changes and read by the fallback branch, so a disabled button stays
        /// grey when unrelated properties change.
        /// </summary>
        bool greyedOut;

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            //this is the button on the forms page, NOT ON THE Android Project
            roundedBtn = (RoundedCornerButton)e.NewElement;
            string fontName = roundedBtn.FontFamily + ".ttf";

            Android.Graphics.Color bgcolor = roundedBtn.BackgroundColor.ToAndroid();
            Android.Graphics.Color borderColor = roundedBtn.BorderColor.ToAndroid();

            if (Control != null)
            {
                //Sets minimum with of the button
                SetMinSize();

                // For example, with MediumFont 18 the text size is 16.
                Control.TextSize = (float)Utilities.FontSizeProvider.MediumFont - 2;
                //get an instance of the typeface/font that we will set to the android button
                Typeface font = Typeface.CreateFromAsset(global::Xamarin.Forms.Forms.Context.Assets, "AlsaRex-Heavy.ttf");

                gd = new GradientDrawable();
                gd.SetColor(bgcolor);
                // A 100px radius rounds both ends fully for buttons up to 200px tall.
                gd.SetCornerRadius(100);
                gd.SetStroke(borderWidth, borderColor);

                Control.SetBackground(gd);
                Control.Typeface = font;

                if (roundedBtn.TextColor != Color.White || roundedBtn.TextColor != Color.FromHex("#ffffff"))
                {
                    Control.SetTextColor(Color.FromHex("#158be4").ToAndroid());
                }


               Control.SetLines(1);
                SetPadding();
                Control.TextAlignment = Android.Views.TextAlignment.Center;
                
            }
        }

        /// <summary>
        /// Horizontal padding is the raw value 10 in pixels, while vertical padding is 10dp
        /// converted. At density 2.0 that gives 10px left and right and 20px top and bottom.
        /// </summary>
        void SetPadding()
        {
            int paddingDp = 10;

            int paddingPx = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip,
                            paddingDp, base.Context.Resources.DisplayMetrics);


            Control.SetPadding(paddingDp, paddingPx, paddingDp, paddingPx);
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);



            // Exactly one branch runs per change, and each one ends in the shared SetBackground
            // and SetPadding calls below.
            if (e.PropertyName.Equals(Constants.IsBorderColorRed))
            {
                if (roundedBtn.Error)
                {
                    gd.SetStroke(borderWidth, Color.FromHex("#ea2228").ToAndroid());
                }
            }
            else if (e.PropertyName.Equals(Constants.IsBorderColorWhite))
            {
                if (!roundedBtn.Error)
                {
                    gd.SetStroke(borderWidth, Android.Graphics.Color.White);
                    gd.SetColor(roundedBtn.BackgroundColor.ToAndroid());
                    // Assigning the element's BackgroundColor raises another property change that
                    // re-enters this method.
                    roundedBtn.BackgroundColor = Color.Transparent;
                }
            }
            else if (e.PropertyName.Equals(Constants.Error))
            {
                roundedBtn.BackgroundColor = Color.White;
                gd.SetColor(Android.Graphics.Color.White);
                gd.SetStroke(borderWidth, Android.Graphics.Color.Red);
            }
            else if (e.PropertyName.Equals(Constants.IsEnabled))
            {
                // Remembered for the final fallback branch.
                greyedOut = !roundedBtn.IsEnabled;
                var bgcolor = roundedBtn.IsEnabled ? Color.FromHex("#ffffff").ToAndroid() : Color.FromHex("#777777").ToAndroid();
                gd.SetColor(bgcolor);
                Control.SetBackground(gd);
                Control.SetTextColor(roundedBtn.IsEnabled ? Color.FromHex("#4cb0fe").ToAndroid() : Color.FromHex("#ffffff").ToAndroid());
            }
            else if (e.PropertyName.Equals(Constants.BackgroundColor))
            {
                Android.Graphics.Color bgcolor = roundedBtn.BackgroundColor.ToAndroid();
                gd.SetCornerRadius(100);
                gd.SetColor(bgcolor);
                Control.SetBackground(gd);
            }
            else if (roundedBtn.ButtonType == null)
            {
                // Reached for any property not matched above when ButtonType is null.
                gd.SetColor(greyedOut ? Color.FromHex("#777777").ToAndroid() : roundedBtn.BackgroundColor.ToAndroid());
            }
            else
            {
                gd.SetColor(roundedBtn.Background.ToAndroid());
            }

            Control.SetBackground(gd);


            SetPadding();
        }

        void SetMinSize()
        {
            if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
            {
                borderWidth = 3;
                // Widens the native view to 50px when its current width is below that.
                if (Control.Width < 50)
                {
                    Control.SetWidth(50);
                }
            }
            else
            {
                borderWidth = 5;
            }

        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            gd.Dispose();
            roundedBtn = null;
        }
    }
}
