/*
 * Computes sizes and margins for close buttons, Ciao images, icon and avatar images and media
 * control buttons from the platform, the device idiom and the screen size held in App. Each Set
 * method writes its result into a public static field and returns that value, so a later read of
 * the field sees the most recent call. Results depend on App.ScreenWidth and App.ScreenHeight as
 * they stand when the method is called. Android mostly gets fixed values picked by screen width,
 * while other platforms scale by dividing a screen dimension by a constant. The two margin methods
 * share the Left, Top, Right and Bottom fields as scratch space and hand them back as a Thickness.
 */
using Xamarin.Forms;
using System;

namespace EvriNia.Utilities
{
    public static class ImageSizeProviderHold
    {
        //Width&Height for Close Button
        public static double CloseButtonLargeHeight;
        public static double CloseButtonLargeWidth;
        public static double CloseButtonMediumHeight;
        public static double CloseButtonMediumWidth;
        /// <summary>
        /// Set by SetMediaControlButtonSize, not by any of the close button methods around it.
        /// </summary>
        public static double MediaControlButtonSize;
        public static double CloseButtonSmallHeight;
        public static double CloseButtonSmallWidth;

        //Width&Height for CiaoImage large        
        public static double CiaoImageExtraLargeHeight;
        public static double CiaoImageExtraLargeWidth;

        public static double CiaoImageLargeHeight;
        public static double CiaoImageLargeWidth;

        public static double CiaoImageMediumHeight;
        public static double CiaoImageMediumWidth;

        public static double CiaoImageSmallHeight;
        public static double CiaoImageSmallWidth;


        //Width&Height for IconPhotoImage
        public static double ImageIconPhotoHeight;
        /// <summary>
        /// Like ImageDefaultSize and ImageAvatarSize, these keep their previous value, 0 until
        /// first set, when their Set method runs on a device that is not a phone, because only the
        /// phone branch assigns them.
        /// </summary>
        public static double ImageIconPhotoWidth;

        //Width&Height For Image
        public static double ImageDefaultSize;
        public static double ImageAvatarSize;

        /// <summary>
        /// Left, Right, Top and Bottom are shared by SetMargin and SetMarginCloseButton; each call
        /// overwrites all four before building its Thickness, so reading them afterwards gives
        /// whichever margin was computed last.
        /// </summary>
        public static double Left;
        public static double Right;
        public static double Top;
        public static double Bottom;

        /// <summary>
        /// Size Provider for CloseButtonLarge Image
        /// </summary>
        public static double SetCloseButtonLargeHeight()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {

                // The width tests run from the lowest threshold up and the first match wins, so
                // any width above 480 takes this branch: a width of 720 gives 70, and a width of
                // 480 or less gives 67.
                if (App.ScreenWidth > 480)
                {
                    CloseButtonLargeHeight = 70;
                }
                else if (App.ScreenWidth > 540)
                {
                    CloseButtonLargeHeight = 73;
                }
                else if (App.ScreenWidth > 750)
                {
                    CloseButtonLargeHeight = 76;
                }
                else
                {
                    CloseButtonLargeHeight = 67;
                }
            }
            else
            {
                // Scales by screen height: a height of 667 gives 667 / 8.477 ≈ 78.7.
                CloseButtonLargeHeight = App.ScreenHeight / 8.477;
            }
            return CloseButtonLargeHeight;
        }

        public static double SetCloseButtonLargeWidth()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // Same first-match width tests as the height: above 480 gives 70, otherwise 67.
                if (App.ScreenWidth > 480)
                {
                    CloseButtonLargeWidth = 70;
                }
                else if (App.ScreenWidth > 540)
                {
                    CloseButtonLargeWidth = 73;
                }
                else if (App.ScreenWidth > 750)
                {
                    CloseButtonLargeWidth = 76;
                }
                else
                {
                    CloseButtonLargeWidth = 67;
                }
            }
            else
            {
                // Scales by screen width: a width of 375 gives 375 / 4.776 ≈ 78.5, close to the ≈
                // 78.7 a 667-high screen gives for the height, so the pair come out nearly equal
                // on a 375 by 667 screen.
                CloseButtonLargeWidth = App.ScreenWidth / 4.776;
            }
            return CloseButtonLargeWidth;
        }

        /// <summary>
        /// SIZE PROVIDER FOR MEDIUM CLOSE BUTTON SIZE
        /// </summary>
        public static double SetCloseButtonMediumHeight()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // By the same first-match order as the large button, a width above 480 gives 60,
                // otherwise 55.
                if (App.ScreenWidth > 480)
                {
                    CloseButtonMediumHeight = 60;
                }
                else if (App.ScreenWidth > 540)
                {
                    CloseButtonMediumHeight = 63;
                }
                else if (App.ScreenWidth > 750)
                {
                    CloseButtonMediumHeight = 66;
                }
                else
                {
                    CloseButtonMediumHeight = 55;
                }
            }
            else
            {
                // The non-Android medium height is derived from screen width, not height; only a
                // screen height of exactly 480 subtracts 15, so a 320 by 480 screen gives 320 /
                // 5.818 − 15 ≈ 40.0 while 320 by 568 gives ≈ 55.0.
                if (App.ScreenHeight.Equals(480))
                {
                    CloseButtonMediumHeight = (App.ScreenWidth / 5.818) - 15;
                }
                else
                {
                    CloseButtonMediumHeight = App.ScreenWidth / 5.818;
                }
            }
            return CloseButtonMediumHeight;
        }

        /// <summary>
        /// Size Provider for CloseButtonMedium Image
        /// </summary>
        public static double SetCloseButtonMediumWidth()
        {
            // Same values and tests as SetCloseButtonMediumHeight, so the medium height and width
            // match on every platform.
            if (Device.RuntimePlatform == "Android")
            {
                if (App.ScreenWidth > 480)
                {
                    CloseButtonMediumWidth = 60;
                }
                else if (App.ScreenWidth > 540)
                {
                    CloseButtonMediumWidth = 63;
                }
                else if (App.ScreenWidth > 750)
                {
                    CloseButtonMediumWidth = 66;
                }
                else
                {
                    CloseButtonMediumWidth = 55;
                }
            }
            else
            {
                if (App.ScreenHeight.Equals(480))
                {
                    CloseButtonMediumWidth = (App.ScreenWidth / 5.818) - 15;
                }
                else
                {
                    CloseButtonMediumWidth = App.ScreenWidth / 5.818;
                }
            }
            return CloseButtonMediumWidth;
        }

        /// <summary>
        /// Size Provider for CloseButtonSmall Height
        /// </summary>
        public static double SetcloseButtonSmallHeight()
        {

            if (Device.RuntimePlatform.Equals("Android"))
            {
                // A width above 480 gives 50, otherwise 47.
                if (App.ScreenWidth > 480)
                {
                    CloseButtonSmallHeight = 50;
                }
                else if (App.ScreenWidth > 540)
                {
                    CloseButtonSmallHeight = 53;
                }
                else if (App.ScreenWidth > 750)
                {
                    CloseButtonSmallHeight = 56;
                }
                else
                {
                    CloseButtonSmallHeight = 47;
                }
            }
            else
            {
                // A height of 700 gives 700 / 7 = 100.
                CloseButtonSmallHeight = App.ScreenHeight / 7;
            }
            return CloseButtonSmallHeight;
        }

        /// <summary>
        /// Size Provider for CloseButtonSmall Width
        /// </summary>
        public static double SetcloseButtonSmallWidth()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // A width above 480 gives 50, otherwise 47, the same as the small height.
                if (App.ScreenWidth > 480)
                {
                    CloseButtonSmallWidth = 50;
                }
                else if (App.ScreenWidth > 540)
                {
                    CloseButtonSmallWidth = 53;
                }
                else if (App.ScreenWidth > 750)
                {
                    CloseButtonSmallWidth = 56;
                }
                else
                {
                    CloseButtonSmallWidth = 47;
                }
            }
            else
            {
                // A width of 350 gives 350 / 7 = 50.
                CloseButtonSmallWidth = App.ScreenWidth / 7;
            }
            return CloseButtonSmallWidth;
        }

        /// <summary>
        /// Size provider for the extra large CiaoImage height
        /// </summary>
        public static double SetCiaoImageExtraLargeHeight()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // A width above 480 gives 110, otherwise 107.
                if (App.ScreenWidth > 480)
                {
                    CiaoImageLargeHeight = 110;
                }
                else if (App.ScreenWidth > 540)
                {
                    CiaoImageLargeHeight = 113;
                }
                else if (App.ScreenWidth > 750)
                {
                    CiaoImageLargeHeight = 116;
                }
                else
                {
                    CiaoImageLargeHeight = 107;
                }
            }
            else
            {
                // Scales by screen height: 667 gives 667 / 5.3 ≈ 125.8.
                CiaoImageLargeHeight = App.ScreenHeight / 5.3;
            }
            return CiaoImageLargeHeight;
        }

        /// <summary>
        /// Size provider for the extra large CiaoImage width
        /// </summary>
        public static double SetCiaoImageExtraLargeWidth()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // A width above 480 gives 110, otherwise 107, as for the extra large height.
                if (App.ScreenWidth > 480)
                {
                    CiaoImageLargeWidth = 110;
                }
                else if (App.ScreenWidth > 540)
                {
                    CiaoImageLargeWidth = 113;
                }
                else if (App.ScreenWidth > 750)
                {
                    CiaoImageLargeWidth = 116;
                }
                else
                {
                    CiaoImageLargeWidth = 107;
                }
            }
            else
            {
                // Scales by screen width: 375 gives 375 / 2.99 ≈ 125.4.
                CiaoImageLargeWidth = App.ScreenWidth / 2.99;
            }
            return CiaoImageLargeWidth;
        }

        /// <summary>
        /// Size provider for the large CiaoImage height
        /// </summary>
        public static double SetCiaoImageLargeHeight()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // A width above 480 gives 100, otherwise 97.
                if (App.ScreenWidth > 480)
                {
                    CiaoImageLargeHeight = 100;
                }
                else if (App.ScreenWidth > 540)
                {
                    CiaoImageLargeHeight = 103;
                }
                else if (App.ScreenWidth > 750)
                {
                    CiaoImageLargeHeight = 106;
                }
                else
                {
                    CiaoImageLargeHeight = 97;
                }
            }
            else
            {
                // A height of 667 gives 667 / 5.855 ≈ 113.9.
                CiaoImageLargeHeight = App.ScreenHeight / 5.855;
            }
            return CiaoImageLargeHeight;
        }

        /// <summary>
        /// Size provider for the large CiaoImage width
        /// </summary>
        public static double SetCiaoImageLargeWidth()
        {

            if (Device.RuntimePlatform.Equals("Android"))
            {
                // A width above 480 gives 100, otherwise 97.
                if (App.ScreenWidth > 480)
                {
                    CiaoImageLargeWidth = 100;
                }
                else if (App.ScreenWidth > 540)
                {
                    CiaoImageLargeWidth = 103;
                }
                else if (App.ScreenWidth > 750)
                {
                    CiaoImageLargeWidth = 106;
                }
                else
                {
                    CiaoImageLargeWidth = 97;
                }
            }
            else
            {
                // A width of 375 gives 375 / 3.298 ≈ 113.7.
                CiaoImageLargeWidth = App.ScreenWidth / 3.298;
            }
            return CiaoImageLargeWidth;
        }

        /// <summary>
        /// Size provider for the medium CiaoImage height
        /// </summary>
        public static double SetCiaoImageMediumHeight()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // A width above 480 gives 90, otherwise 87.
                if (App.ScreenWidth > 480)
                {
                    CiaoImageMediumHeight = 90;
                }
                else if (App.ScreenWidth > 540)
                {
                    CiaoImageMediumHeight = 93;
                }
                else if (App.ScreenWidth > 750)
                {
                    CiaoImageMediumHeight = 96;
                }
                else
                {
                    CiaoImageMediumHeight = 87;
                }
            }
            else
            {
                // A height of 667 gives 667 / 6.528 ≈ 102.2.
                CiaoImageMediumHeight = App.ScreenHeight / 6.528;
            }
            return CiaoImageMediumHeight;
        }

        /// <summary>
        /// Size provider for the medium CiaoImage width
        /// </summary>
        public static double SetCiaoImageMediumWidth()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // A width above 480 gives 90, otherwise 87.
                if (App.ScreenWidth > 480)
                {
                    CiaoImageMediumWidth = 90;
                }
                else if (App.ScreenWidth > 540)
                {
                    CiaoImageMediumWidth = 93;
                }
                else if (App.ScreenWidth > 750)
                {
                    CiaoImageMediumWidth = 96;
                }
                else
                {
                    CiaoImageMediumWidth = 87;
                }
            }
            else
            {
                // A width of 375 gives 375 / 3.678 ≈ 102.0.
                CiaoImageMediumWidth = App.ScreenWidth / 3.678;
            }
            return CiaoImageMediumWidth;
        }

        /// <summary>
        /// Size provider for the small CiaoImage height
        /// </summary>
        public static double SetCiaoImageSmallHeight()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // A width above 480 gives 80, otherwise 77.
                if (App.ScreenWidth > 480)
                {
                    CiaoImageSmallHeight = 80;
                }
                else if (App.ScreenWidth > 540)
                {
                    CiaoImageSmallHeight = 83;
                }
                else if (App.ScreenWidth > 750)
                {
                    CiaoImageSmallHeight = 86;
                }
                else
                {
                    CiaoImageSmallHeight = 77;
                }
            }
            else
            {
                // A height of 667 gives 667 / 7.376 ≈ 90.4.
                CiaoImageSmallHeight = App.ScreenHeight / 7.376;
            }
            return CiaoImageSmallHeight;
        }

        /// <summary>
        /// Size provider for the small CiaoImage width
        /// </summary>
        public static double SetCiaoImageSmallWidth()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // A width above 480 gives 80, otherwise 77.
                if (App.ScreenWidth > 480)
                {
                    CiaoImageSmallWidth = 80;
                }
                else if (App.ScreenWidth > 540)
                {
                    CiaoImageSmallWidth = 83;
                }
                else if (App.ScreenWidth > 750)
                {
                    CiaoImageSmallWidth = 86;
                }
                else
                {
                    CiaoImageSmallWidth = 77;
                }
            }
            else
            {
                // A width of 375 gives 375 / 4.155 ≈ 90.3.
                CiaoImageSmallWidth = App.ScreenWidth / 4.155;
            }
            return CiaoImageSmallWidth;
        }

        /// <summary>
        /// Size Provider for Margin in centerTab Image
        /// </summary>
        public static Thickness SetMargin()
        {
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // Android matches exact screen heights, with Left and Bottom negative and Right
                // and Top positive: 2560, 2392 and 1794 give ±15 sideways and ±40 vertically; 1920
                // and 1776 give ±10 and ±40; 1334, 1280, 960 and 854 give ±10 and ±30; 800 gives
                // ±15 and ±20. Any other height, including those above 2560, gets ±10 and ±30.
                if (App.ScreenHeight.Equals(2560))
                {
                    Left = -15;
                    Top = 40;
                    Right = 15;
                    Bottom = -40;
                }
                else if (App.ScreenHeight.Equals(2392))
                {
                    Left = -15;
                    Top = 40;
                    Right = 15;
                    Bottom = -40;
                }
                else if (App.ScreenHeight.Equals(1794))
                {
                    Left = -15;
                    Top = 40;
                    Right = 15;
                    Bottom = -40;
                }
                else if (App.ScreenHeight.Equals(1920))
                {
                    Left = -10;
                    Top = 40;
                    Right = 10;
                    Bottom = -40;
                }
                else if (App.ScreenHeight.Equals(1776))
                {
                    Left = -10;
                    Top = 40;
                    Right = 10;
                    Bottom = -40;
                }
                else if (App.ScreenHeight.Equals(1334))
                {
                    Left = -10;
                    Top = 30;
                    Right = 10;
                    Bottom = -30;
                }
                else if (App.ScreenHeight.Equals(1280))
                {
                    Left = -10;
                    Top = 30;
                    Right = 10;
                    Bottom = -30;
                }
                else if (App.ScreenHeight.Equals(960))
                {
                    Left = -10;
                    Top = 30;
                    Right = 10;
                    Bottom = -30;
                }
                else if (App.ScreenHeight.Equals(854))
                {
                    Left = -10;
                    Top = 30;
                    Right = 10;
                    Bottom = -30;
                }
                else if (App.ScreenHeight.Equals(800))
                {
                    Left = -15;
                    Top = 20;
                    Right = 15;
                    Bottom = -20;
                }                
                else if (App.ScreenHeight > 2560)
                {
                    Left = -10;
                    Top = 30;
                    Right = 10;
                    Bottom = -30;
                }
                else
                {
                    Left = -10;
                    Top = 30;
                    Right = 10;
                    Bottom = -30;
                }              
            }
            else
            {
                // Other platforms scale all four sides by screen width with Left = −Right and
                // Bottom = −Top; a width of 320 gives Left ≈ −15.0, Top 20, Right ≈ 15.0 and
                // Bottom −20.
                Left = -((Double)App.ScreenWidth / 21.334);
                Top = App.ScreenWidth / 16;
                Right = App.ScreenWidth / 21.334;
                Bottom = -(App.ScreenWidth / 16);
            }
            return new Thickness(Left, Top, Right, Bottom);
        }

        /// <summary>
        /// Size provider for the close button margin
        /// </summary>
        public static Thickness SetMarginCloseButton()
        {
            // Idiom is tested before platform, so a phone takes this branch whatever its OS, and
            // the Android and 1366 cases apply only to other idioms. Phones get only a top and a
            // right inset: top 17 on iOS and 10 elsewhere, right 5 on both.
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                if (Device.RuntimePlatform.Equals("iOS"))
                {
                    Left = 0;
                    Top = 17;
                    Right = 5;
                    Bottom = 0;
                }
                else
                {
                    Left = 0;
                    Top = 10;
                    Right = 5;
                    Bottom = 0;
                }
            }
            else if (Device.RuntimePlatform.Equals("Android"))
            {
                // A non-phone Android device gets a fixed right inset of 70 and nothing else.
                Left = 0;
                Top = 0;
                Right = 70;
                Bottom = 0;
            }
            else if(App.ScreenWidth.Equals(1366))
            {
                // A non-phone, non-Android screen exactly 1366 wide gets a fixed right inset of
                // 110.
                Left = 0;
                Top = 0;
                Right = 110;
                Bottom = 0;
            }
            else
            {
                Left = 0;
                Top = 0;
                // Any other width scales: 1024 / 14.628 ≈ 70.0.
                Right = App.ScreenWidth / 14.628;
                Bottom = 0;
            }
            return new Thickness(Left, Top, Right, Bottom);
        }


        /// <summary>  
        /// SIZE PROVIDER FOR ICONPHOTO_IMAGE(Name Which represents Background Image that is loaded along with photo Image)
        /// </summary>
        public static double SetImageIconPhotoHeight()
        {
            // Only phones set the value. Android phones get 58; other phones get 58 unless the
            // screen height is exactly 480, which gives 50.
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                if (Device.RuntimePlatform.Equals("Android"))
                {
                    ImageIconPhotoHeight = 58;
                }
                else if (App.ScreenHeight.Equals(480))
                {
                    ImageIconPhotoHeight = 50;
                }
                else
                {
                    ImageIconPhotoHeight = 58;
                }
            }
            return ImageIconPhotoHeight;
        }

        /// <summary>  
        /// SIZE PROVIDER FOR ICONPHOTO_IMAGE(Name Which represents Background Image that is loaded along with photo Image)
        /// </summary>
        public static double SetImageIconPhotoWidth()
        {
            // Same structure as the height: 90 on Android and on other phones, except 86 at a
            // screen height of exactly 480.
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                if (Device.RuntimePlatform.Equals("Android"))
                {
                    ImageIconPhotoWidth = 90;
                }
                else if (App.ScreenHeight.Equals(480))
                {
                    ImageIconPhotoWidth = 86;
                }
                else
                {
                    ImageIconPhotoWidth = 90;
                }
            }
            return ImageIconPhotoWidth;
        }


        /// <summary>
        /// Size Provider for ImageDefaultSize Image
        /// </summary>
        public static double SetImageDefaultSize()
        {
            // Only phones set a size. Android phones get 135 at a screen height of exactly 800 and
            // 180 at any other height, 1280 included; other phones scale by height, so 720 gives
            // 720 / 3.6 = 200.
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                if (Device.RuntimePlatform.Equals("Android"))
                {
                    if (App.ScreenHeight.Equals(1280))
                    {
                        ImageDefaultSize = 180;
                    }
                    else if (App.ScreenHeight.Equals(800))
                    {
                        ImageDefaultSize = 135;
                    }
                    else
                    {
                        ImageDefaultSize = 180;
                    }
                }
                else
                {
                    ImageDefaultSize = App.ScreenHeight / 3.6;
                }
            }
            return ImageDefaultSize;
        }

        /// <summary>
        /// Size Provider for ImageAvatarSize Image
        /// </summary>
        public static double SetImageAvatarSize()
        {
            // Unlike SetImageDefaultSize there is no platform test: any phone gets 135 at a height
            // of exactly 800 and 180 otherwise.
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                if (App.ScreenHeight.Equals(1280))
                {
                    ImageAvatarSize = 180;
                }
                else if (App.ScreenHeight.Equals(800))
                {
                    ImageAvatarSize = 135;
                }
                else
                {
                    ImageAvatarSize = 180;
                }
            }
            return ImageAvatarSize;
        }
        /// <summary>
        /// SetMediaControlButtonSize
        /// </summary>
        public static double SetMediaControlButtonSize()
        {
            // On Android a width above 480 gives 60, otherwise 55; every other platform gets a
            // fixed 50, not scaled by screen size.
            if (Device.RuntimePlatform.Equals("Android"))
            {
                if (App.ScreenWidth > 480)
                {
                    MediaControlButtonSize = 60;
                }
                else if (App.ScreenWidth > 540)
                {
                    MediaControlButtonSize = 63;
                }
                else if (App.ScreenWidth > 750)
                {
                    MediaControlButtonSize = 66;
                }
                else
                {
                    MediaControlButtonSize = 55;
                }
            }
            else
            {
                MediaControlButtonSize = 50;
            }
            return MediaControlButtonSize;
        }
    }
}
