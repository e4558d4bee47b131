/*
 * Computes sizes and margins for close buttons, the Ciao images, media controls, photo icons and
 * avatars from App's screen width, height, diagonal and density, branching on the runtime platform
 * and the device idiom. A static constructor fills the public size fields once by calling each
 * size method and then calls SetMargin, so every value reflects the screen values App holds when
 * the class is first touched. Each Set method both writes a static field and returns its value.
 * The margin methods share the Left, Right, Top and Bottom fields as scratch, so whichever margin
 * method ran last decides what those four fields hold.
 */
using System;
using Xamarin.Forms;

namespace EvriNia.Utilities
{
    public static class ImageSizeProvider
    {
        /// <summary>
        /// Like any static double, these start at 0 until the constructor sets them.
        /// ImageIconPhotoHeight, ImageIconPhotoWidth, ImageDefaultSize and ImageAvatarSize keep 0
        /// on non-tablets, because their methods assign only inside the tablet branch. Left, Right,
        /// Top and Bottom are not sizes but the sides of the most recently computed margin.
        /// </summary>
        public static double CloseButtonLargeHeight, CloseButtonLargeWidth,
            CloseButtonMediumHeight, CloseButtonMediumWidth, MediaControlButtonSize,
            CloseButtonSmallHeight, CloseButtonSmallWidth, CiaoImageExtraLargeHeight,
            CiaoImageExtraLargeWidth, CiaoImageLargeHeight, CiaoImageLargeWidth, CiaoImageMediumHeight, CiaoImageMediumWidth,
            CiaoImageSmallHeight, CiaoImageSmallWidth, ImageIconPhotoHeight,
            ImageIconPhotoWidth, ImageDefaultSize,
            ImageAvatarSize, Left, Right, Top, Bottom ;
        /// <summary>
        /// Runs once, before the first access to any member of the class. Everything is computed
        /// from App's screen values at that moment, and later changes to App are not picked up
        /// unless a Set method is called again.
        /// </summary>
        static ImageSizeProvider()
        {
            CloseButtonLargeHeight = SetCloseButtonLargeHeight();
            CloseButtonLargeWidth = SetCloseButtonLargeWidth();
            CloseButtonMediumHeight = SetCloseButtonMediumHeight();
            CloseButtonMediumWidth = SetCloseButtonMediumWidth();
            MediaControlButtonSize = SetMediaControlButtonSize();
            CloseButtonSmallHeight = SetcloseButtonSmallHeight();
            CloseButtonSmallWidth = SetcloseButtonSmallWidth();
            // The two extra-large calls also overwrite CiaoImageLargeHeight and
            // CiaoImageLargeWidth as they run. The large values must therefore be computed after
            // them, as the calls that follow do.
            CiaoImageExtraLargeHeight = SetCiaoImageExtraLargeHeight();
            CiaoImageExtraLargeWidth = SetCiaoImageExtraLargeWidth();
            CiaoImageLargeHeight = SetCiaoImageLargeHeight();
            CiaoImageLargeWidth = SetCiaoImageLargeWidth();
            CiaoImageMediumHeight = SetCiaoImageMediumHeight();
            CiaoImageMediumWidth = SetCiaoImageMediumWidth();
            CiaoImageSmallHeight = SetCiaoImageSmallHeight();
            CiaoImageSmallWidth = SetCiaoImageSmallWidth();
            ImageIconPhotoHeight = SetImageIconPhotoHeight();
            ImageIconPhotoWidth = SetImageIconPhotoWidth();
            ImageDefaultSize = SetImageDefaultSize();
            ImageAvatarSize = SetImageAvatarSize();
            // Leaves the general margin in Left, Top, Right and Bottom; the returned Thickness is
            // discarded, so only those four fields keep the result.
            SetMargin();
        }

        /// <summary>
        /// On Android, widths above 750 take 76, above 540 take 73, above 480 take 70, and 480 or
        /// less takes 67. On other platforms the value is 667 / 8.477 ≈ 78.7 for a height of 667.
        /// </summary>
        public static double SetCloseButtonLargeHeight()
        {
            // String Equals is an ordinal, case-sensitive comparison, so only the exact name
            // "Android" takes this branch; iOS and every other platform take the else.
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // The thresholds are strict: a width of exactly 750 falls to 73, and exactly 480
                // falls to 67.
                if (App.ScreenWidth > 750)
                    CloseButtonLargeHeight = 76;
                else if (App.ScreenWidth > 540)
                    CloseButtonLargeHeight = 73;
                else if (App.ScreenWidth > 480)
                    CloseButtonLargeHeight = 70;
                else
                    CloseButtonLargeHeight = 67;
            }
            else
                CloseButtonLargeHeight = App.ScreenHeight / 08.477;
            // The field is written before it is returned, so calling this method again later also
            // refreshes CloseButtonLargeHeight.
            return CloseButtonLargeHeight;
        }

        /// <summary>
        /// The Android steps match the large height, so the button is square there. Elsewhere the
        /// width is width / 4.776, e.g. 375 / 4.776 ≈ 78.5, close to the 78.7 height a 667-high
        /// screen gives.
        /// </summary>
        public static double SetCloseButtonLargeWidth()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                if (App.ScreenWidth > 750)
                    CloseButtonLargeWidth = 76;
                else if (App.ScreenWidth > 540)
                    CloseButtonLargeWidth = 73;
                else if (App.ScreenWidth > 480)
                    CloseButtonLargeWidth = 70;
                else
                    CloseButtonLargeWidth = 67;
            }
            else
                CloseButtonLargeWidth = App.ScreenWidth / 4.776;
            return CloseButtonLargeWidth;
        }

        /// <summary>
        /// On Android the size is ScreenDiagonal over Density times a factor. Tablets use the
        /// smaller factor 14.3 and so get a larger button than phones at 18.3; e.g. diagonal 1830
        /// and density 2 give 1830 / 36.6 = 50 on a phone. The divisor is a double, so a zero
        /// Density gives a non-finite value, not an exception.
        /// </summary>
        public static double SetCloseButtonMediumHeight()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                if (Device.Idiom.Equals(TargetIdiom.Tablet))
                    CloseButtonMediumHeight = App.ScreenDiagonal / (14.3 * App.Density);
                else
                    CloseButtonMediumHeight = App.ScreenDiagonal / (18.3 * App.Density);
            }
            else
            {
                // Only a height of exactly 480 takes the first formula: width 320 gives 320 /
                // 5.818 − 15 ≈ 40.0. Any other height uses width / 6.518, e.g. 375 / 6.518 ≈ 57.5.
                if (App.ScreenHeight.Equals(480))
                    CloseButtonMediumHeight = App.ScreenWidth / 5.818 - 15;
                else
                    CloseButtonMediumHeight = App.ScreenWidth / 6.518;
            }
            return CloseButtonMediumHeight;
        }

        /// <summary>
        /// Uses the same formulas as the medium height, with ScreenWidth driving the non-Android
        /// value in both, so medium width and height always come out equal.
        /// </summary>
        public static double SetCloseButtonMediumWidth()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                if (Device.Idiom.Equals(TargetIdiom.Tablet))
                    CloseButtonMediumWidth = App.ScreenDiagonal / (14.3 * App.Density);
                else
                    CloseButtonMediumWidth = App.ScreenDiagonal / (18.3 * App.Density);
            }
            else
            {
                if (App.ScreenHeight.Equals(480))
                    CloseButtonMediumWidth = App.ScreenWidth / 5.818 - 15;
                else
                    CloseButtonMediumWidth = App.ScreenWidth / 6.518;
            }

            return CloseButtonMediumWidth;
        }

        /// <summary>
        /// On Android a single factor of 14.0 serves phones and tablets alike. Elsewhere the height
        /// is a seventh of the screen height, e.g. 667 / 7 ≈ 95.3.
        /// </summary>
        public static double SetcloseButtonSmallHeight()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                CloseButtonSmallHeight = App.ScreenDiagonal / (14.0f * App.Density);
            }
            else
            {
                CloseButtonSmallHeight = App.ScreenHeight / 7;
            }
            return CloseButtonSmallHeight;
        }

        /// <summary>
        /// Android matches the small height. Elsewhere it is a seventh of the width, e.g. 375 / 7 ≈
        /// 53.6, so off Android the button is square only if the screen is.
        /// </summary>
        public static double SetcloseButtonSmallWidth()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                CloseButtonSmallWidth = App.ScreenDiagonal / (14.0f * App.Density);
            }
            else
            {
                CloseButtonSmallWidth = App.ScreenWidth / 7;
            }

            return CloseButtonSmallWidth;
        }

        /// <summary>
        /// Reads and writes CiaoImageLargeHeight instead of its own field; the constructor stores
        /// the returned value in CiaoImageExtraLargeHeight. Android widths step down from 116 to
        /// 107 by the same thresholds as the close button, and off Android 667 / 5.3 ≈ 125.8.
        /// </summary>
        public static double SetCiaoImageExtraLargeHeight()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                if (App.ScreenWidth > 750)
                    CiaoImageLargeHeight = 116;
                else if (App.ScreenWidth > 540)
                    CiaoImageLargeHeight = 113;
                else if (App.ScreenWidth > 480)
                    CiaoImageLargeHeight = 110;
                else
                    CiaoImageLargeHeight = 107;
            }
            else
                CiaoImageLargeHeight = App.ScreenHeight / 5.3;
            return CiaoImageLargeHeight;
        }

        /// <summary>
        /// Likewise writes CiaoImageLargeWidth. The Android steps match the extra-large height, and
        /// off Android 375 / 2.99 ≈ 125.4, close to the 125.8 height.
        /// </summary>
        public static double SetCiaoImageExtraLargeWidth()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                if (App.ScreenWidth > 750)
                    CiaoImageLargeWidth = 116;
                else if (App.ScreenWidth > 540)
                    CiaoImageLargeWidth = 113;
                else if (App.ScreenWidth > 480)
                    CiaoImageLargeWidth = 110;
                else
                    CiaoImageLargeWidth = 107;
            }
            else
                CiaoImageLargeWidth = App.ScreenWidth / 2.99;
            return CiaoImageLargeWidth;
        }

        /// <summary>
        /// On Android the height is ScreenDiagonal over 11.7 times ScreenDensity and the width uses
        /// 6.6, so there the width is 11.7 / 6.6 ≈ 1.77 times the height. Off Android 667 / 5.855 ≈
        /// 113.9.
        /// </summary>
        public static double SetCiaoImageLargeHeight()
        {
            if (Device.RuntimePlatform.Equals("Android")) CiaoImageLargeHeight = App.ScreenDiagonal / (11.7 * App.ScreenDensity);
            else CiaoImageLargeHeight = App.ScreenHeight / 5.855;

            return CiaoImageLargeHeight;
        }

        public static double SetCiaoImageLargeWidth()
        {
            // Off Android 375 / 3.298 ≈ 113.7, matching the ≈113.9 height. Each non-Android height
            // and width divisor pair in this class gives a nearly square image on a 375-by-667
            // screen.
            if (Device.RuntimePlatform.Equals("Android")) CiaoImageLargeWidth = App.ScreenDiagonal / (6.6 * App.ScreenDensity);
            else CiaoImageLargeWidth = App.ScreenWidth / 3.298;
            return CiaoImageLargeWidth;
        }
        /// <summary>
        /// On iOS, 667 / 6.528 ≈ 102.2. On Android, widths above 750 take 96, above 540 take 93,
        /// above 480 take 90, and the rest take 87.
        /// </summary>
        public static double SetCiaoImageMediumHeight()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                if (App.ScreenWidth > 750)
                    CiaoImageMediumHeight = 96;
                else if (App.ScreenWidth > 540)
                    CiaoImageMediumHeight = 93;
                else if (App.ScreenWidth > 480)
                    CiaoImageMediumHeight = 90;
                else
                    CiaoImageMediumHeight = 87;
            }
            else
                CiaoImageMediumHeight = App.ScreenHeight / 6.528;
            return CiaoImageMediumHeight;
        }

        /// <summary>
        /// The Android steps mirror the medium height. Off Android 375 / 3.678 ≈ 102.0, in line
        /// with the 102.2 height.
        /// </summary>
        public static double SetCiaoImageMediumWidth()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                if (App.ScreenWidth > 750)
                    CiaoImageMediumWidth = 96;
                else if (App.ScreenWidth > 540)
                    CiaoImageMediumWidth = 93;
                else if (App.ScreenWidth > 480)
                    CiaoImageMediumWidth = 90;
                else
                    CiaoImageMediumWidth = 87;
            }
            else
                CiaoImageMediumWidth = App.ScreenWidth / 3.678;
            return CiaoImageMediumWidth;
        }

        /// <summary>
        /// On iOS, 667 / 7.376 ≈ 90.4. On Android, widths above 750 take 86, above 540 take 83,
        /// above 480 take 80, and the rest take 77.
        /// </summary>
        public static double SetCiaoImageSmallHeight()
        {

            if (Device.RuntimePlatform.Equals("Android"))
            {
                if (App.ScreenWidth > 750)
                    CiaoImageSmallHeight = 86;
                else if (App.ScreenWidth > 540)
                    CiaoImageSmallHeight = 83;
                else if (App.ScreenWidth > 480)
                    CiaoImageSmallHeight = 80;
                else
                    CiaoImageSmallHeight = 77;
            }
            else
                CiaoImageSmallHeight = App.ScreenHeight / 7.376;
            return CiaoImageSmallHeight;
        }

        /// <summary>
        /// The Android steps mirror the small height. Off Android 375 / 4.155 ≈ 90.3 pairs with the
        /// ≈90.4 height.
        /// </summary>
        public static double SetCiaoImageSmallWidth()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                if (App.ScreenWidth > 750)
                    CiaoImageSmallWidth = 86;
                else if (App.ScreenWidth > 540)
                    CiaoImageSmallWidth = 83;
                else if (App.ScreenWidth > 480)
                    CiaoImageSmallWidth = 80;
                else
                    CiaoImageSmallWidth = 77;
            }
            else
                CiaoImageSmallWidth = App.ScreenWidth / 4.155;
            return CiaoImageSmallWidth;
        }

        /// <summary>
        /// On Android, Right and Top are ScreenDiagonal over Density times 50.45 and 18.92, and
        /// Left and Bottom are their negatives. For example, diagonal 1892 at density 1 gives Top
        /// 100, Bottom −100, Right ≈ 37.5 and Left ≈ −37.5.
        /// </summary>
        public static Thickness SetMargin()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                Right = App.ScreenDiagonal / (App.Density * 50.45);
                Left = -Right;
                Top = App.ScreenDiagonal / (App.Density * 18.92);
                Bottom = -Top;
            }
            else 
            {
                // The product of ScreenHeight and Density is tested by exact equality against
                // three values, so a product off by any fraction matches none and takes the else
                // branch.
                var realHeight = App.ScreenHeight * App.Density;
                if (realHeight == 2436 || realHeight == 2688 || realHeight == 1792)
                {
                    // For those three heights Top is a fifth of the width, e.g. 375 / 5 = 75,
                    // against 375 / 16 ≈ 23.4 otherwise. The sides are ±375 / 21.334 ≈ ±17.6 in
                    // both cases.
                    Left = -(App.ScreenWidth / 21.334);
                    Top = (App.ScreenWidth / 5);
                    Right = (App.ScreenWidth / 21.334);
                    Bottom = -(App.ScreenWidth / 5);
                }
                else
                {
                    Left = -(App.ScreenWidth / 21.334);
                    Top = (App.ScreenWidth / 16);
                    Right = (App.ScreenWidth / 21.334);
                    Bottom = -(App.ScreenWidth / 16);
                }
            }
            // The four shared fields are left holding these same values after the call.
            return new Thickness(Left, Top, Right, Bottom);
        }

        /// <summary>
        /// The Android branch matches SetMargin's. Other platforms get the fixed sides 0, 13, 5, 0
        /// whatever the screen size.
        /// </summary>
        public static Thickness SetClosePopUpMargin()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                Right = App.ScreenDiagonal / (App.Density * 50.45);
                Left = -Right;
                Top = App.ScreenDiagonal / (App.Density * 18.92);
                Bottom = -Top;
            }
            else 
            {
                Left = 0;
                Top = 13;
                Right = 5;
                Bottom = 0;
            }
            return new Thickness(Left, Top, Right, Bottom);
        }
        /// <summary>
        /// Tablets branch on "iOS" while phones branch on "Android", so a platform that is neither
        /// gets the Android tablet values on a tablet but the non-Android phone values otherwise.
        /// Only the Android tablet Top differs from SetAutoMarginCloseButton: 10 here, 5 there.
        /// </summary>
        public static Thickness SetMarginCloseButton()
        {
            if (Device.Idiom.Equals(TargetIdiom.Tablet))
            {
                if (Device.RuntimePlatform.Equals("iOS"))
                {
                    var realHeight = App.ScreenHeight * App.Density;
                    if (realHeight == 2436 || realHeight == 2688 || realHeight == 1792)
                    {
                        Left = 0;
                        Top = 25;
                        Right = 5;
                        Bottom = 0;
                    }
                    else
                    {
                        Left = 0;
                        Top = 17;
                        Right = 5;
                        Bottom = 0;
                    }
                }
                else // Android
                {
                    Left = 0;
                    Top = 10;
                    Right = 5;
                    Bottom = 0;
                }
            }
            else
            {
                if (Device.RuntimePlatform.Equals("Android"))
                {
                    // Widths above 1920 get no margin at all. Only widths up to 1920 reach the
                    // height and Xdpi checks, and a height of exactly 600 falls to the Right −20
                    // case.
                    if (App.ScreenWidth > 1920)
                    {
                        Left = 0;
                        Top = 0;
                        Right = 0;
                        Bottom = 0;
                    }
                    else if (App.ScreenHeight > 600)
                    {
                        // Xdpi below 190 gives Top 30 and Right 60; an Xdpi of 190 or more gives
                        // no Top and a Right of −50.
                        if (App.Xdpi < 190)
                        {
                            Left = 0;
                            Top = 30;
                            Right = 60;
                            Bottom = 0;
                        }
                        else
                        {
                            Left = 0;
                            Top = 0;
                            Right = -50;
                            Bottom = 0;
                        }

                    }
                    else
                    {
                        Left = 0;
                        Top = 0;
                        Right = -20;
                        Bottom = 0;
                    }
                }
                else
                {
                    // Only a width of exactly 1366 gets the fixed Right of 110. Any other width
                    // scales, e.g. 375 / 14.628 ≈ 25.6, whereas 1366 would have scaled to ≈93.4.
                    if (App.ScreenWidth.Equals(1366))
                    {
                        Left = 0;
                        Top = 0;
                        Right = 110;
                        Bottom = 0;
                    }
                    else
                    {
                        Left = 0;
                        Top = 0;
                        Right = App.ScreenWidth / 14.628;
                        Bottom = 0;
                    }
                }
            }
            return new Thickness(Left, Top, Right, Bottom);
        }

        /// <summary>
        /// Follows the same decision tree as SetMarginCloseButton; the only different value is Top
        /// 5 for tablets that are not iOS.
        /// </summary>
        public static Thickness SetAutoMarginCloseButton()
        {

            if (Device.Idiom.Equals(TargetIdiom.Tablet))
            {
                if (Device.RuntimePlatform.Equals("iOS"))
                {
                    var realHeight = App.ScreenHeight * App.Density;
                    if (realHeight == 2436 || realHeight == 2688 || realHeight == 1792)
                    {
                        Left = 0;
                        Top = 25;
                        Right = 5;
                        Bottom = 0;
                    }
                    else
                    {
                        Left = 0;
                        Top = 17;
                        Right = 5;
                        Bottom = 0;
                    }
                }
                else
                {
                    Left = 0;
                    Top = 5;
                    Right = 5;
                    Bottom = 0;
                }
            }
            else
            {
                if (Device.RuntimePlatform.Equals("Android"))
                {
                    if (App.ScreenWidth > 1920)
                    {
                        Left = 0;
                        Top = 0;
                        Right = 0;
                        Bottom = 0;
                    }
                    else if(App.ScreenHeight > 600)
                    {
                        if (App.Xdpi < 190)
                        {
                            Left = 0;
                            Top = 30;
                            Right = 60;
                            Bottom = 0;
                        }
                        else
                        {
                            Left = 0;
                            Top = 0;
                            Right = -50;
                            Bottom = 0;
                        }

                    }
                    else
                    {
                        Left = 0;
                        Top = 0;
                        Right = -20;
                        Bottom = 0;
                    }
                }
                else
                {
                    if (App.ScreenWidth.Equals(1366))
                    {
                        Left = 0;
                        Top = 0;
                        Right = 110;
                        Bottom = 0;
                    }
                    else
                    {
                        Left = 0;
                        Top = 0;
                        Right = App.ScreenWidth / 14.628;
                        Bottom = 0;
                    }
                }
            }
            return new Thickness(Left, Top, Right, Bottom);
        }
        /// <summary>
        /// Makes no platform check, so the result depends only on whether ScreenHeight times
        /// Density exactly equals one of the three values, whatever the platform. Matching heights
        /// get Top 80 and Bottom −80; the rest get Top 60 and no Bottom.
        /// </summary>
        public static Thickness SetMarginCiaoIconIphoneIOS()
        {
            var realHeight = App.ScreenHeight * App.Density;
            if (realHeight == 2436 || realHeight == 2688 || realHeight == 1792)
            {
                Left = 0;
                Top = 80;
                Right = 0;
                Bottom = -80;
            }
            else
            {
                Left = 0;
                Top = 60;
                Right = 0;
                Bottom = 0;
            }
            return new Thickness(Left, Top, Right, Bottom);
        }
        
        /// <summary>
        /// Uses the same test as SetMarginCiaoIconIphoneIOS with smaller tops: Top 50 with Bottom
        /// −80 for the three heights, otherwise Top 10 and no Bottom.
        /// </summary>
        public static Thickness SetMarginTextIOS()
        {
            var realHeight = App.ScreenHeight * App.Density;
            if (realHeight == 2436 || realHeight == 2688 || realHeight == 1792)
            {
                Left = 0;
                Top = 50;
                Right = 0;
                Bottom = -80;
            }
            else
            {
                Left = 0;
                Top = 10;
                Right = 0;
                Bottom = 0;
            }
            return new Thickness(Left, Top, Right, Bottom);
        }

        /// <summary>
        /// Only tablets assign the field; other idioms get back whatever ImageIconPhotoHeight
        /// already holds, which is 0 during the static constructor. A non-Android tablet with a
        /// height of exactly 480 gets 50, and any other gets 58.
        /// </summary>
        public static double SetImageIconPhotoHeight()
        {
            if (Device.Idiom.Equals(TargetIdiom.Tablet))
            {
                if (Device.RuntimePlatform.Equals("Android"))
                {
                    ImageIconPhotoHeight = App.ScreenDiagonal / (10.06 * App.ScreenDensity);
                }
                else
                    if (App.ScreenHeight.Equals(480))
                    ImageIconPhotoHeight = 50;
                else
                    ImageIconPhotoHeight = 58;
            }
            return ImageIconPhotoHeight;
        }

        /// <summary>
        /// Follows the same idiom rule as the height. On Android tablets it uses the same 6.6
        /// diagonal factor as SetCiaoImageLargeWidth, so the two values are equal there. Other
        /// tablets get 86 at a height of exactly 480 and 90 otherwise.
        /// </summary>
        public static double SetImageIconPhotoWidth()
        {
            if (Device.Idiom.Equals(TargetIdiom.Tablet))
            {
                if (Device.RuntimePlatform.Equals("Android"))
                {
                    ImageIconPhotoWidth = 90;
                    ImageIconPhotoWidth = App.ScreenDiagonal / (6.6 * App.ScreenDensity);
                }
                else
                if (App.ScreenHeight.Equals(480))
                    ImageIconPhotoWidth = 86;
                else
                    ImageIconPhotoWidth = 90;
            }
            return ImageIconPhotoWidth;
        }

        /// <summary>
        /// Android tablets get 135 only at a height of exactly 800; 1280 and every other height get
        /// 180. Other tablets scale with height, e.g. 1024 / 3.6 ≈ 284.4. Non-tablets keep the
        /// field's current value.
        /// </summary>
        public static double SetImageDefaultSize()
        {
            if (Device.Idiom.Equals(TargetIdiom.Tablet))
            {
                if (Device.RuntimePlatform.Equals("Android"))
                {
                    if (App.ScreenHeight.Equals(1280))
                        ImageDefaultSize = 180;
                    else if (App.ScreenHeight.Equals(800))
                        ImageDefaultSize = 135;
                    else
                        ImageDefaultSize = 180;
                }
                else
                    ImageDefaultSize = App.ScreenHeight / 3.6;
            }
            return ImageDefaultSize;

        }

        /// <summary>
        /// Unlike the default size there is no platform check, so every tablet uses the rule of 135
        /// at height 800 and 180 otherwise; non-tablets return the field unchanged.
        /// </summary>
        public static double SetImageAvatarSize()
        {
            if (Device.Idiom.Equals(TargetIdiom.Tablet))
            {
                if (App.ScreenHeight.Equals(1280))
                    ImageAvatarSize = 180;
                else if (App.ScreenHeight.Equals(800))
                    ImageAvatarSize = 135;
                else
                    ImageAvatarSize = 180;
            }
            return ImageAvatarSize;
        }

        /// <summary>
        /// On Android, widths above 750 take 66, above 540 take 63, above 480 take 60, and the rest
        /// take 55. Every other platform gets a fixed 50.
        /// </summary>
        public static double SetMediaControlButtonSize()
        {
            // Uses the same strict width thresholds as the close buttons, so a width of exactly
            // 540 gets 60.
            if (Device.RuntimePlatform.Equals("Android"))
            {
                if (App.ScreenWidth > 750)
                    MediaControlButtonSize = 66;
                else if (App.ScreenWidth > 540)
                    MediaControlButtonSize = 63;
                else if (App.ScreenWidth > 480)
                    MediaControlButtonSize = 60;
                else
                    MediaControlButtonSize = 55;
            }
            else
                MediaControlButtonSize = 50;
            return MediaControlButtonSize;
        }

    }
}
