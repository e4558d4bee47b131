/*
 * Computes rounded-box size and radius, content row height, slider and button sizes and a web
 * viewer margin from App's static screen metrics. Each computation branches on phone versus other
 * idioms and Android versus other platforms. Each Set method writes its result into the matching
 * static field and returns it, so a field keeps the last value any call produced. None of the
 * fields has an initializer, so each reads 0 until its Set method has run.
 */
using System;
using Xamarin.Forms;

namespace EvriNia.Utilities
{
    public static class ControlSizeProviderHold
    {
        public static double RoundedBoxControlSize;
        public static double RoundedBoxControlCornerRadius;
        public static int SliderHeight;
        public static int SliderButtonHeight;
        public static int SliderButtonWidth;
        public static int ContentRowHeight;
        public static double ButtonHeight;
        public static double Left, Top, Right, Bottom;

        public static double SetRoundedBoxControlSize()
        {
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                if (Device.RuntimePlatform.Equals(Device.Android))
                {
                    // Android phones are tiered by ScreenDensity: above 3 uses a sixth of the
                    // width, above 2 and up to 3 uses a quarter, and 2 or less uses half the
                    // height plus ten percent, halved again.
                    if (App.ScreenDensity > 3)
                    {
                        // Integer division happens before widening to double: 1440 / 6 = 240, but
                        // 1000 / 6 = 166 rather than 166.67.
                        RoundedBoxControlSize = (App.ScreenWidth / 6);
                    }
                    else if (App.ScreenDensity > 2)
                    {
                        // Also integer division: 1080 / 4 = 270.
                        RoundedBoxControlSize = (App.ScreenWidth / 4);
                    }
                    else
                    {
                        // ScreenHeight / 2 truncates first, and the 0.1 factor then switches to
                        // double: 1280 gives (640 + 64.0) / 2 = 352, and 1281 gives the same.
                        RoundedBoxControlSize = (App.ScreenHeight / 2 + (App.ScreenHeight / 2 * 0.1)) / 2;
                    }
                }
                else
                {
                    // A height of exactly 480 gets a fixed 200; others scale with width, so 375
                    // gives 375 / 1.391 ≈ 269.6.
                    if (App.ScreenHeight.Equals(480))
                    {
                        RoundedBoxControlSize = 200;
                    }
                    else
                    {
                        RoundedBoxControlSize = App.ScreenWidth / 1.391;
                    }
                }
            }
            else
            {
                if (Device.RuntimePlatform.Equals(Device.Android))
                {
                    // On Android non-phones, widths above 1820 give 400 and all others give 600.
                    if (App.ScreenWidth > 1820)
                    {
                        RoundedBoxControlSize = 400;
                    }
                    else
                    {
                        RoundedBoxControlSize = 600;
                    }
                }
                else
                {
                    // For example, 768 / 1.65 ≈ 465.5.
                    RoundedBoxControlSize = App.ScreenWidth / 1.65;
                }
            }
            return RoundedBoxControlSize;
        }

        public static double SetRoundedBoxCornerRadius()
        {
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                if (Device.RuntimePlatform.Equals(Device.Android))
                {
                    // Calls this class's SetRoundedBoxControlSize, which also overwrites
                    // RoundedBoxControlSize, and halves the result. With the 1280-high,
                    // low-density example above, the radius is 176.
                    RoundedBoxControlCornerRadius = SetRoundedBoxControlSize() / 2;
                }
                else
                {
                    if (App.ScreenHeight.Equals(480))
                    {
                        RoundedBoxControlCornerRadius = 100;
                    }
                    else
                    {
                        RoundedBoxControlCornerRadius = (App.ScreenWidth / 1.391) / 2;
                    }
                }
            }
            else
            {
                if (Device.RuntimePlatform.Equals(Device.Android))
                {
                    RoundedBoxControlCornerRadius = SetRoundedBoxControlSize() / 2;
                }
                else
                {
                    // At width 768 this gives 768 / 1.706 / 2 ≈ 225.1.
                    RoundedBoxControlCornerRadius = (App.ScreenWidth / 1.706) / 2;
                }
            }
            return RoundedBoxControlCornerRadius;
        }

        public static int SetSuggestedContentCollectionHeight()
        {
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                // Exact heights are checked before the > 2560 case, so 2560 gets 176 and an
                // unlisted height such as 2000 gets 140.
                if (App.ScreenHeight.Equals(2560))
                {
                    ContentRowHeight = 176;
                }
                else if (App.ScreenHeight.Equals(1920))
                {
                    ContentRowHeight = 177;
                }
                else if (App.ScreenHeight.Equals(1794))
                {
                    ContentRowHeight = 188;
                }
                else if (App.ScreenHeight.Equals(1280))
                {
                    ContentRowHeight = 155;
                }
                else if(App.ScreenHeight.Equals(800))
                {
                    ContentRowHeight = 145;
                }
                else if (App.ScreenHeight > 2560)
                {
                    ContentRowHeight = 180;
                }
                else
                {
                    ContentRowHeight = 140;
                }
            }
            else
            {
                if (App.ScreenHeight.Equals(480))
                {
                    // Uses integer division: width 320 gives 160 - 20 = 140, and in the next
                    // branch an odd width such as 375 gives 187.
                    ContentRowHeight = (App.ScreenWidth / 2) - 20;
                }
                else
                {
                    ContentRowHeight = App.ScreenWidth / 2;
                }
            }

            return ContentRowHeight;
        }

        public static int SetSliderHeight()
        {
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                SliderHeight = 10;
            }
            else
            {
                // Off Android the slider height is 5 on 480-high screens and 7 on all others; on
                // Android it is always 10.
                if (App.ScreenHeight.Equals(480))
                {
                    SliderHeight = 5;
                }
                else
                {
                    SliderHeight = 7;
                }
            }
            return SliderHeight;
        }

        public static int SetSliderButtonHeight()
        {
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                SliderButtonHeight = 30;
            }
            else
            {
                if (App.ScreenHeight.Equals(480))
                {
                    SliderButtonHeight = 16;
                }
                else
                {
                    SliderButtonHeight = 20;
                }
            }
            return SliderButtonHeight;
        }

        public static int SetSliderButtonWidth()
        {
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                SliderButtonWidth = 90;
            }
            else
            {
                SliderButtonWidth = 47;
            }
            return SliderButtonWidth;
        }

        public static double SetButtonHeight()
        {
            // Only phones assign ButtonHeight. Other idioms return the shared field unchanged: 0
            // before any button-height call, or else the last value written by this method or by
            // SetCreateProfilePageButtonHeight.
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                if (Device.RuntimePlatform.Equals(Device.Android))
                {
                    if (App.ScreenWidth.Equals(480))
                    {
                        ButtonHeight = 35;
                    }
                    else
                    {
                        ButtonHeight = 45;
                    }
                }
                else
                {
                    if (App.ScreenHeight.Equals(480))
                    {
                        ButtonHeight = 28;
                    }
                    else
                    {
                        ButtonHeight = 38;
                    }
                }
            }
            return ButtonHeight;
        }

        public static double SetCreateProfilePageButtonHeight()
        {
            // Same tests as SetButtonHeight with each value 10 lower, written to the same shared
            // field.
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                if (Device.RuntimePlatform.Equals(Device.Android))
                {
                    if (App.ScreenWidth.Equals(480))
                    {
                        ButtonHeight = 25;
                    }
                    else
                    {
                        ButtonHeight = 35;
                    }
                }
                else
                {
                    if (App.ScreenHeight.Equals(480))
                    {
                        ButtonHeight = 22;
                    }
                    else
                    {
                        ButtonHeight = 32;
                    }
                }
            }
            return ButtonHeight;
        }

        public static Thickness SetWebViewerPageMargin()
        {
            // Android has no margin. Elsewhere the top is -3 on 480- and 568-high screens and -5
            // otherwise. The right side is 0 at height 480, -30 at 568 and -25 at any other
            // height, pushing the web viewer past its right edge.
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                Left = 0;
                Top = 0;
                Right = 0;
                Bottom = 0;
            }
            else
            {
                if (App.ScreenHeight.Equals(480))
                {
                    Left = 0;
                    Top = -3;
                    Right = 0;
                    Bottom = 0;
                }
                else if (App.ScreenHeight.Equals(568))
                {
                    Left = 0;
                    Top = -3;
                    Right = -30;
                    Bottom = 0;
                }
                else
                {
                    Left = 0;
                    Top = -5;
                    Right = -25;
                    Bottom = 0;
                }
            }
            return new Thickness(Left, Top, Right, Bottom);
        }
    }
}
