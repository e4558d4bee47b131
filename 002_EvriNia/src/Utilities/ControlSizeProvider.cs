/*
 * Computes control sizes, corner radii, row heights and a margin from App's static screen metrics.
 * Each computation branches on phone versus other idioms and Android versus other platforms, with
 * fixed values for particular screen heights or widths. Each Set method stores its result in the
 * matching static field and also returns it, so a field holds whatever the last call produced.
 * RoundedBoxControlSize and CircleBoxViewSize are computed by their initializers when the class is
 * first used, so App's metrics must be filled in before then. Later metric changes reach those
 * fields only through another Set call.
 */
using System;
using Xamarin.Forms;

namespace EvriNia.Utilities
{
    public static class ControlSizeProvider
    {
        public static double RoundedBoxScale = 2;
        /// <summary>
        /// Static initializers run in textual order. The Set method assigns the field itself, and
        /// the initializer then assigns the same returned value.
        /// </summary>
        public static double RoundedBoxControlSize = SetRoundedBoxControlSize();
        public static double RoundedBoxControlCornerRadius;
        public static double CircleBoxViewSize = SetCircleBoxViewSize();
        public static int SliderHeight;
        public static int SliderButtonHeight;
        public static int SliderButtonWidth;
        public static int ContentRowHeight;
        public static double ButtonHeight;
        public static double Left, Top, Right, Bottom;

        public static double SetCircleBoxViewSize()
        {
            // Only TargetIdiom.Phone takes the first branch; tablets and every other idiom use the
            // second.
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                if (Device.RuntimePlatform.Equals(Device.Android))
                {
                    // The Android phone formula is computed in double: with ScreenDiagonal 2203
                    // and ScreenDensity 3 it gives 2203 / 4.35 ≈ 506.4. If ScreenDensity is still
                    // 0, the result is infinity, or NaN if the diagonal is also 0.
                    CircleBoxViewSize = App.ScreenDiagonal / (1.45 * App.ScreenDensity);
                }
                else
                {
                    // A height of exactly 480 gets a fixed 200. Every other height scales with
                    // width, so ScreenWidth 375 gives 375 / 1.391 ≈ 269.6.
                    if (App.ScreenHeight.Equals(480))
                    {
                        CircleBoxViewSize = 200;
                    }
                    else
                    {
                        CircleBoxViewSize = App.ScreenWidth / 1.391;
                    }
                }
            }
            else
            {
                if (Device.RuntimePlatform.Equals(Device.Android))
                {
                    // On Android non-phones, widths above 1820 get 400 and widths of 1820 or less
                    // get 600.
                    if (App.ScreenWidth > 1820)
                    {
                        CircleBoxViewSize = 400;
                    }
                    else
                    {
                        CircleBoxViewSize = 600;
                    }
                }
                else
                {
                    // Scales with width: 768 gives 768 / 1.65 ≈ 465.5.
                    CircleBoxViewSize = App.ScreenWidth / 1.65;
                }
            }
            return CircleBoxViewSize;
        }

        public static double SetRoundedBoxControlSize()
        {
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                if (Device.RuntimePlatform.Equals(Device.Android))
                {
                    // Uses Density, not ScreenDensity, with a factor of 3 and float arithmetic:
                    // 2203 / (3 × 3) ≈ 244.8. A zero Density gives infinity.
                    RoundedBoxControlSize = App.ScreenDiagonal / (3 * App.Density);
                }
                else
                {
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
                    // Calls SetRoundedBoxControlSize, which also rewrites RoundedBoxControlSize,
                    // and halves the result, so on Android the radius is half the freshly computed
                    // box size.
                    RoundedBoxControlCornerRadius = SetRoundedBoxControlSize() / 2;
                }
                else
                {
                    if (App.ScreenHeight.Equals(480))
                    {
                        // This is half of the fixed 200 size used for 480-high screens.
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
                // Exact heights are tested before the > 2560 case, so 2560 itself gets 176. A
                // height such as 2000 matches no case and falls through to 140.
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
                else if (App.ScreenHeight.Equals(800))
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
                    // Uses integer division: width 320 gives 160 - 20 = 140.
                    ContentRowHeight = (App.ScreenWidth / 2) - 20;
                }
                else
                {
                    // Integer division truncates odd widths: 375 gives 187.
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
                if (App.ScreenHeight.Equals(480))
                {
                    SliderHeight = 7;
                }
                else
                {
                    SliderHeight = 10;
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
            // Only phones assign ButtonHeight. On any other idiom the method returns the field
            // unchanged: 0 if no button-height method has run yet, or else the last value written
            // by this method or by SetCreateProfilePageButtonHeight, since both share the field.
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                if (Device.RuntimePlatform.Equals(Device.Android))
                {
                    // The Android branch tests ScreenWidth for 480, while the other platform
                    // branch tests ScreenHeight.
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

        /// <summary>
        /// Same branching as SetButtonHeight with each value 10 lower, written to the same shared
        /// ButtonHeight field.
        /// </summary>
        public static double SetCreateProfilePageButtonHeight()
        {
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
            // Android gets no margin. On other platforms a negative top pulls the web viewer up by
            // 3 on 480- or 568-high screens and by 5 on all others. Each call overwrites the four
            // statics and builds a new Thickness from them.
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
                    Right = 0;
                    Bottom = 0;
                }
                else
                {
                    Left = 0;
                    Top = -5;
                    Right = 0;
                    Bottom = 0;
                }
            }
            return new Thickness(Left, Top, Right, Bottom);
        }
    }
}
