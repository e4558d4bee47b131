/*
 * Renders MediaSliderControl as a CustomSeekBar and converts between the control's millisecond
 * values and the seek bar's whole seconds. OnElementChanged builds the seek bar, sizes it from the
 * element, styles it with fixed colors and a font, and keeps the element and its
 * MediaPlayerPageViewModel binding context in fields. Changes to the element's maximum and current
 * values flow into the seek bar, and the maximum also flows into the view model. A user drag flows
 * back into the element's SliderDragValue.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.ComponentModel;
using EvriNia.Controls;
using EvriNia.Droid.Common;
using EvriNia.Droid.CustomRenderers;
using EvriNia.Droid.DependencyServices;
using EvriNia.IDependencyServices;
using EvriNia.Services;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(MediaSliderControl), typeof(MediaSliderControlRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    public class MediaSliderControlRenderer : ViewRenderer<MediaSliderControl, CustomSeekBar>
    {
        /// <summary>
        /// Native seek bar created in OnElementChanged and set to null on Dispose.
        /// </summary>
        CustomSeekBar CustomSeekBarObj;
        MediaSliderControl MediaSliderControlObj;

        /// <summary>
        /// Binding context of the element, read once when a new element arrives; it receives the
        /// total media length in seconds.
        /// </summary>
        MediaPlayerPageViewModel MediaPlayerPageViewModelObj;

        private VisualStudioAppCenterService AzureService { get; set; }

        /// <summary>
        /// Conversion factor between element values in milliseconds and seek bar values in seconds.
        /// </summary>
        private const int MillisecondsPerSecond = 1000;

        public MediaSliderControlRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<MediaSliderControl> e)
        {

            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // A new reporter is created with each new element; OnElementPropertyChanged uses
                // it to report failures.
                AzureService = new VisualStudioAppCenterService();

                MediaPlayerPageViewModelObj = e.NewElement.BindingContext as MediaPlayerPageViewModel;

                MediaSliderControlObj = e.NewElement;

                CustomSeekBarObj = new CustomSeekBar(Android.App.Application.Context);
                CustomSeekBarObj.ThumbWidth = SizeCalculator.GetWidth(MediaSliderControlObj.SliderButtonWidth);
                // Bar height is the scaled button height minus 12, while the thumb width uses the
                // scaled button width unchanged.
                CustomSeekBarObj.Height = SizeCalculator.GetHeight(MediaSliderControlObj.SliderButtonHeight) - 12;

                // Three paints are set up: the progress paint also draws the total duration text,
                // the arc paint also draws the current duration text, and the thumb paint only
                // sets the thumb color.
                var seekarcprogressColor = new Paint(PaintFlags.AntiAlias);
                var seekarcthumbColor = new Paint(PaintFlags.AntiAlias);
                var seekarcarcColor = new Paint(PaintFlags.AntiAlias);


                Typeface seekarcprogressFont = Typeface.CreateFromAsset(this.Context.Assets, Common.Constants.TIMSansHeavy);
                Typeface seekarcInnerCircleFontColor = Typeface.CreateFromAsset(this.Context.Assets, Common.Constants.TIMSansHeavy);

                seekarcprogressColor.Color = Xamarin.Forms.Color.FromHex(Common.Constants.ColorBlue).ToAndroid();
                seekarcprogressColor.SetTypeface(seekarcprogressFont);

                seekarcthumbColor.Color = Xamarin.Forms.Color.FromHex("#4DB1FE").ToAndroid();

                seekarcprogressColor.TextSize = SizeCalculator.GetHeight(MediaSliderControlObj.FontSize);
                seekarcarcColor.TextSize = SizeCalculator.GetHeight(MediaSliderControlObj.FontSize);

                seekarcarcColor.Color = Xamarin.Forms.Color.FromHex(Common.Constants.ColorWhite).ToAndroid();
                seekarcarcColor.SetTypeface(seekarcInnerCircleFontColor);


                CustomSeekBarObj.SeekBarColor = seekarcarcColor;
                CustomSeekBarObj.SeekBarProgressFillColor = seekarcprogressColor;
                CustomSeekBarObj.SeekBarThumbColor = seekarcthumbColor;

                CustomSeekBarObj.TotalDurationTextColor = seekarcprogressColor;
                CustomSeekBarObj.CurrentDurationTextColor = seekarcarcColor;
                CustomSeekBarObj.InitCustomSeekBar();

                SetNativeControl(CustomSeekBarObj);
                // Subscribed after the native control is set; each drag reaches the element
                // through CustomSeekBarObj_SeekValueChanged.
                CustomSeekBarObj.SeekValueChanged += CustomSeekBarObj_SeekValueChanged;

            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            try
            {
                if (e.PropertyName.Equals(Common.Constants.SliderSeekMaxValue))
                {
                    // Integer division drops the remainder, so 125700 ms becomes 125 s. That same
                    // seconds value is passed to the view model as TotalMediaLenght.
                    CustomSeekBarObj.MaxSeekValue = Convert.ToInt32(Element.SliderSeekMaxValue) / MillisecondsPerSecond;
                    MediaPlayerPageViewModelObj.TotalMediaLenght = CustomSeekBarObj.MaxSeekValue;
                }
                else if (e.PropertyName.Equals(Common.Constants.SliderSeekValue))
                {
                    CustomSeekBarObj.CurrentSeekValue = Convert.ToInt32(Element.SliderSeekValue) / MillisecondsPerSecond;
                }
            }
            catch (Exception ex)
            {
                // Conversion or view model failures, such as a binding context that is not a
                // MediaPlayerPageViewModel, are reported as an ERROR activity with the renderer
                // name and the message, and are not rethrown.
                AzureService.SendError("MediaSliderControlRenderer", ex, new System.Collections.Generic.Dictionary<string, string> {
                    { "Error", ex.Message }
                }, ActivityType.ERROR);
            }
        }

        private void CustomSeekBarObj_SeekValueChanged(object sender, int value)
        {
            // Converts the dragged seconds back to milliseconds, so 42 becomes 42000. The
            // sub-second part dropped on the way in is not restored.
            Element.SliderDragValue = value * MillisecondsPerSecond;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            CustomSeekBarObj = null;
        }
    }
}
