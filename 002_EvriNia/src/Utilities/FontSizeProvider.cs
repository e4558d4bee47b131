/*
 * Computes screen-dependent font sizes and stores them in public static fields that callers read
 * directly. FontSizeProvider's static constructor fills every size once through SetFontSizeAll. It
 * then copies the results into the underscore fields. The per-size Set methods fall back to those
 * copies for Android tablets whose ScreenHeight is 600 or less. Each Set method branches on tablet
 * versus other idioms and on Android versus other platforms, writes its shared field and returns
 * the same value, so calling one also changes what later readers of that field see.
 * FontSizeProviderHold keeps its own separate fields and uses fixed sizes on Android and
 * ScreenWidth ratios elsewhere.
 */
using System;

namespace EvriNia.Utilities
{
    /// <summary>
    /// Sizes are plain doubles derived from App's screen metrics and are never recalculated on
    /// their own, so a caller must invoke SetFontSizeAll or a Set method after those metrics
    /// change.
    /// </summary>
    public static class FontSizeProvider
    {
        /// <summary>
        /// Copies taken once in the static constructor; for Android tablets with ScreenHeight at or
        /// below 600, the Set methods return these instead of recomputing, and there they hold the
        /// values from SetFontSizeAll's short-tablet divisors.
        /// </summary>
        public static double _extraLargeFont;
        public static double _largeFont;
        public static double _mediumFont;
        public static double _smallFont;
        public static double _microFont;
        public static double _microMicroFont;
        /// <summary>
        /// Current sizes read by callers; overwritten by every SetFontSizeAll call or matching Set
        /// call, and MediumFont also by SetWifiAuthMobilePageTitle.
        /// </summary>
        public static double ExtraLargeFont;
        public static double LargeFont;
        public static double MediumFont;
        public static double SmallFont;
        public static double MicroFont;
        /// <summary>
        /// Assigned only in the static constructor as MicroFont minus 2, so it is not refreshed
        /// when SetFontSizeAll or SetMicroFont runs later; for example, a startup MicroFont of 12
        /// gives 10.
        /// </summary>
        public static double MicroMicroFont;
        /// <summary>
        /// Written by SetTxtDeactivateConfirmSpacing; when that method runs on a tablet, this field
        /// keeps its previous value, which is 0 by default.
        /// </summary>
        public static double TxtDeactivateConfirmSpacing;

        /// <summary>
        /// Runs once, before the first access to any static member of this class, so App's screen
        /// values must already be set by then.
        /// </summary>
        static FontSizeProvider()
        {
            // Must run before the copies below, since those copies read the fields this call
            // fills.
            SetFontSizeAll();
            _extraLargeFont = ExtraLargeFont;
            _largeFont = LargeFont;
            _mediumFont = MediumFont;
            _smallFont = SmallFont;
            _microFont = MicroFont;
            // Chained assignment: MicroMicroFont gets MicroFont - 2, and _microMicroFont then gets
            // that same result.
            _microMicroFont = MicroMicroFont = MicroFont - 2;
        }

        /// <summary>
        /// Recomputes all five main sizes at once for the current idiom and platform; for example,
        /// an Android phone with ScreenDiagonal 2000 and ScreenDensity 2 gets ExtraLargeFont 2000 /
        /// (24.49 * 2) ≈ 40.83.
        /// </summary>
        public static void SetFontSizeAll()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
              // Android phones divide the diagonal by a per-size factor times the density, using
              // the same formulas as the matching Set methods, so either path gives equal results.
              if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
              {
                ExtraLargeFont = (App.ScreenDiagonal / (24.49 * App.ScreenDensity));
                LargeFont = (App.ScreenDiagonal / (34.29 * App.ScreenDensity));
                MediumFont = (App.ScreenDiagonal / (41.87 * App.ScreenDensity));
                SmallFont = (App.ScreenDiagonal / (54.13 * App.ScreenDensity));
                MicroFont = (App.ScreenDiagonal / (53.74 * App.ScreenDensity));
              }
              else
              {
                // Off Android, the individual Set methods compute each size from ScreenWidth; each
                // one also stores into its field before returning, so the assignments here repeat
                // that write.
                var lbl = new Xamarin.Forms.Label();
                ExtraLargeFont = SetExtraLargeFont();
                LargeFont = SetLargeFont();
                MediumFont = SetMediumFont();
                SmallFont = SetSmallFont();
                MicroFont = SetMicroFont();
                }
            }
            else
            {

                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    // Android tablets split on a ScreenHeight of 600; taller screens use these
                    // divisors, which match the tall branch of the Set methods.
                    if (App.ScreenHeight > 600)
                    {
                        ExtraLargeFont = (App.ScreenDiagonal / (29.59 * App.ScreenDensity));
                        LargeFont = (App.ScreenDiagonal / (49.699 * App.ScreenDensity));
                        MediumFont = (App.ScreenDiagonal / (79.52 * App.ScreenDensity));
                        SmallFont = (App.ScreenDiagonal / (99.35 * App.ScreenDensity));
                        MicroFont = (App.ScreenDiagonal / (158.96 * App.ScreenDensity));
                    }
                    else
                    {
                        // Shorter tablets use larger divisors and so get smaller sizes; these are
                        // the values the constructor copies and the Set methods later return
                        // unchanged for this case.
                        ExtraLargeFont = (App.ScreenDiagonal / (31.59 * App.ScreenDensity));
                        LargeFont = (App.ScreenDiagonal / (53.699 * App.ScreenDensity));
                        MediumFont = (App.ScreenDiagonal / (81.52 * App.ScreenDensity));
                        SmallFont = (App.ScreenDiagonal / (103.35 * App.ScreenDensity));
                        MicroFont = (App.ScreenDiagonal / (160.96 * App.ScreenDensity));
                    }
                }
               else
                {
                    // Non-Android tablets take Large through Micro from the platform's named sizes
                    // for a Label, while ExtraLargeFont still scales with ScreenWidth, so the
                    // individual Set methods, which use width ratios here, can return values that
                    // differ from this branch.
                    var varbl = new Xamarin.Forms.Label();
                    ExtraLargeFont = SetExtraLargeFont();
                    LargeFont   = Xamarin.Forms.Device.GetNamedSize(Xamarin.Forms.NamedSize.Large, varbl);
                    MediumFont  = Xamarin.Forms.Device.GetNamedSize(Xamarin.Forms.NamedSize.Medium, varbl);
                    SmallFont   = Xamarin.Forms.Device.GetNamedSize(Xamarin.Forms.NamedSize.Small, varbl);
                    MicroFont   = Xamarin.Forms.Device.GetNamedSize(Xamarin.Forms.NamedSize.Micro, varbl);
                }
            }
        }

        /// <summary>
        /// Recomputes ExtraLargeFont alone, stores it in the shared field and returns it; for
        /// example, a non-Android phone with ScreenWidth 375 gets 375 / 12.142 ≈ 30.88.
        /// </summary>
        public static double SetExtraLargeFont()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    ExtraLargeFont = (App.ScreenDiagonal / (24.49*App.ScreenDensity));
                }
                else
                {
                    ExtraLargeFont = (App.ScreenWidth / 12.142);
                }
            }
            
            else
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    if (App.ScreenHeight > 600)
                    {
                        ExtraLargeFont = (App.ScreenDiagonal / (29.59 * App.ScreenDensity));
                    }
                    else
                    {
                        // Short Android tablets reuse the startup copy rather than recomputing.
                        ExtraLargeFont = _extraLargeFont;
                    }
                }
                else
                {
                    ExtraLargeFont = (App.ScreenWidth / 27.5);
                }
            }

            return ExtraLargeFont;
        }

        /// <summary>
        /// Follows the same branching as SetExtraLargeFont, plus a fixed 18 for non-Android phones
        /// whose ScreenHeight equals 480; otherwise a ScreenWidth of 375 gives 375 / 15.8 ≈ 23.73.
        /// </summary>
        public static  double SetLargeFont()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    LargeFont = (App.ScreenDiagonal / (34.29*App.ScreenDensity));
                }
                else
                {
                    if (!App.ScreenHeight.Equals(480))
                    {
                        LargeFont = (App.ScreenWidth / 15.8);
                    }
                    else
                    {
                        LargeFont = 18;
                    }
                }
            }
            else
            {
               
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    if (App.ScreenHeight > 600)
                    {
                        LargeFont = (App.ScreenDiagonal / (49.699 * App.ScreenDensity));
                    }
                    else
                    {
                        LargeFont = _largeFont;
                    }
                }
               else
                {
                    LargeFont = (App.ScreenWidth / 36.15);
                }
            }

            return LargeFont;
        }

        /// <summary>
        /// Follows the same branching as the other sizes; for example, a non-Android tablet with
        /// ScreenWidth 1024 gets 1024 / 53.44 ≈ 19.16.
        /// </summary>
        public static double SetMediumFont()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    MediumFont = (App.ScreenDiagonal / (41.87 * App.ScreenDensity));
                }
                else
                {
                    MediumFont = (App.ScreenWidth /21);
                }
            }
            else
            {

                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    if (App.ScreenHeight > 600)
                    {
                        MediumFont = (App.ScreenDiagonal / (79.52 * App.ScreenDensity));
                    }
                    else
                    {
                        MediumFont = _mediumFont;
                    }
                }
                else
                {
                    MediumFont = (App.ScreenWidth /53.44);
                }
            }

            return MediumFont;
        }

        /// <summary>
        /// As in SetLargeFont, non-Android phones with ScreenHeight 480 get a fixed value, here 9;
        /// otherwise a ScreenWidth of 320 gives 320 / 26.667 ≈ 12.0.
        /// </summary>
        public static double SetSmallFont()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    SmallFont = (App.ScreenDiagonal / (54.13 * App.ScreenDensity));
                }
                else
                {
                    if (!App.ScreenHeight.Equals(480))
                    {
                        SmallFont = (App.ScreenWidth / (26.667));
                    }
                    else
                    {
                        SmallFont = 9;
                    }
                }
            }
            else
            {
                
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    if (App.ScreenHeight > 600)
                    {
                        SmallFont = (App.ScreenDiagonal / (99.35 * App.ScreenDensity));
                    }
                    else
                    {
                        SmallFont = _smallFont;
                    }
                }
                else
                {
                    SmallFont = (App.ScreenWidth / 75.889);
                }
            }

            return SmallFont;
        }

        /// <summary>
        /// Follows the same branching as the other sizes; for example, an Android tablet taller
        /// than 600 with ScreenDiagonal 2400 and ScreenDensity 1.5 gets 2400 / (158.96 * 1.5) ≈
        /// 10.07.
        /// </summary>
        public static  double SetMicroFont()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    MicroFont = (App.ScreenDiagonal / (53.74 * App.ScreenDensity));
                }
                else
                {
                    MicroFont = (App.ScreenWidth /32);
                }
            }
            else
            {
                
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    if (App.ScreenHeight > 600)
                    {
                        MicroFont = (App.ScreenDiagonal / (158.96 * App.ScreenDensity));
                    }
                    else
                    {
                        MicroFont = _microFont;
                    }
                }
                else
                {
                    MicroFont = (App.ScreenWidth / 151.778);
                }
            }
            return MicroFont;
        }



        /// <summary>
        /// Returns a fixed negative spacing for non-tablet idioms, -20 on Android and -15
        /// elsewhere; on tablets it leaves the field as it is and returns its current value.
        /// </summary>
        public static double SetTxtDeactivateConfirmSpacing()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    TxtDeactivateConfirmSpacing = -20;
                }
                else
                {
                    TxtDeactivateConfirmSpacing = -15;
                }
            }
            return TxtDeactivateConfirmSpacing;
        }




        /// <summary>
        /// Returns a title size by overwriting the shared MediumFont, so any code that reads
        /// MediumFont afterwards sees this value instead of the one from SetMediumFont or
        /// SetFontSizeAll; for example, an Android phone gets 18 and an Android tablet gets 20.
        /// </summary>
        public static double SetWifiAuthMobilePageTitle()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    MediumFont = 18;
                } else
                {
                    MediumFont = 16;
                }
            }
            else
            {

                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    MediumFont = 20;
                }
                else
                {
                    MediumFont = (App.ScreenWidth / 53.44);
                }
            }
            return MediumFont;
        }


    }

    /// <summary>
    /// A separate set of size fields with no static constructor, so each field stays 0 until its
    /// Set method is called; nothing here reads or writes FontSizeProvider's fields.
    /// </summary>
    public static class FontSizeProviderHold
        {
        public static double ExtraLargeFont;
        public static double LargeFont;
        public static double MediumFont;
        public static double SmallFont;
        public static double MicroFont;
        public static double TxtDeactivateConfirmSpacing;

        /// <summary>
        /// Android phones get a fixed size chosen by testing ScreenWidth against thresholds in
        /// order, and the first true test wins; for example, a width of 720 passes the first test
        /// (above 480) and gets 35, while 400 passes none and gets 32.
        /// </summary>
        public static  double SetExtraLargeFont()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    if (App.ScreenWidth > 480)
                    {
                        ExtraLargeFont = 35;
                    }
                    else if (App.ScreenWidth > 540)
                    {
                        ExtraLargeFont = 38;
                    }
                    else if (App.ScreenWidth > 750)
                    {
                        ExtraLargeFont = 41;
                    }
                    else
                    {
                        ExtraLargeFont = 32;
                    }
                }
                else
                {
                    // Non-Android phones scale with width; for example, 375 / 9.142 ≈ 41.02.
                    ExtraLargeFont = (App.ScreenWidth / 9.142);
                }
            }
            
            else
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    ExtraLargeFont = 40;
                }
                else
                {
                    ExtraLargeFont = (App.ScreenWidth / 27.5);
                }
            }

            return ExtraLargeFont;
        }

        /// <summary>
        /// Follows the same pattern as SetExtraLargeFont; for example, an Android phone with
        /// ScreenWidth 600 matches the first test and gets 25, while non-Android phones use
        /// ScreenWidth / 12.8, except for a fixed 18 when ScreenHeight equals 480.
        /// </summary>
        public static  double SetLargeFont()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    if (App.ScreenWidth > 480)
                    {
                        LargeFont = 25;
                    }
                    else if (App.ScreenWidth > 540)
                    {
                        LargeFont = 28;
                    }
                    else if (App.ScreenWidth > 750)
                    {
                        LargeFont = 31;
                    }
                    else
                    {
                        LargeFont = 22;
                    }
                }
                else
                {
                    if (!App.ScreenHeight.Equals(480))
                    {
                        LargeFont = (App.ScreenWidth / 12.8);
                    }
                    else
                    {
                        LargeFont = 18;
                    }
                }
            }
            else
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    LargeFont = 32;
                }
                else
                {
                    LargeFont = (App.ScreenWidth / 34.15);
                }
            }

            return LargeFont;
        }

        /// <summary>
        /// Android uses fixed sizes, 18 on phones and 20 on tablets; other platforms divide
        /// ScreenWidth, so a phone 320 wide gets 320 / 16 = 20.
        /// </summary>
        public static double SetMediumFont()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    MediumFont = 18;
                }
                else
                {
                    MediumFont = (App.ScreenWidth / 16);
                }
            }
            
            else
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    MediumFont = 20;
                }
                else
                {
                    MediumFont = (App.ScreenWidth / 53.44);
                }
            }

            return MediumFont;
        }



        /// <summary>
        /// Android phones get 15 when ScreenWidth exceeds 480 and 12 otherwise, Android tablets get
        /// 16, and other platforms reuse FontSizeProvider's width ratios.
        /// </summary>
        public static double SetSmallFont()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    if (App.ScreenWidth > 480)
                    {
                        SmallFont = 15;
                    }
                    else 
                    {
                        SmallFont = 12;
                    }
                }
                else
                {
                    if (!App.ScreenHeight.Equals((480)))
                    {
                        SmallFont = (App.ScreenWidth / (26.667));
                    }
                    else
                    {
                        SmallFont = 9;
                    }
                }
            }
            else
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    SmallFont = 16;
                }
                else
                {
                    SmallFont = (App.ScreenWidth / 75.889);
                }
            }

            return SmallFont;
        }

        /// <summary>
        /// For example, an Android phone with ScreenWidth 360 matches none of the width tests and
        /// gets 7, and every Android tablet gets 10.
        /// </summary>
        public static  double SetMicroFont()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    if (App.ScreenWidth > 480)
                    {
                        MicroFont = 10;
                    }
                    else if (App.ScreenWidth > 540)
                    {
                        MicroFont = 13;
                    }
                    else if (App.ScreenWidth > 750)
                    {
                        MicroFont = 16;
                    }
                    else
                    {
                        MicroFont = 7;
                    }
                }
                else
                {
                    MicroFont = (App.ScreenWidth/32);
                }
            }
            
            else
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    MicroFont = 10;
                }
                else
                {
                    MicroFont = (App.ScreenWidth / 151.778);
                }
            }

            return MicroFont;
        }



        /// <summary>
        /// Gives the same values as FontSizeProvider's version but stores them in this class's own
        /// field, which keeps its current value on tablets.
        /// </summary>
        public static double SetTxtDeactivateConfirmSpacing()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    TxtDeactivateConfirmSpacing = -20;
                }
                else
                {
                    TxtDeactivateConfirmSpacing = -15;
                }
            }

            return TxtDeactivateConfirmSpacing;
        }




        /// <summary>
        /// Writes this class's MediumFont, so a later read of FontSizeProviderHold.MediumFont
        /// returns the title size rather than the result of SetMediumFont; the values match
        /// FontSizeProvider's version.
        /// </summary>
        public static double SetWifiAuthMobilePageTitle()
        {
            var deviceIdiom = Xamarin.Forms.Device.Idiom;
            if (!deviceIdiom.Equals(Xamarin.Forms.TargetIdiom.Tablet))
            {
                                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    MediumFont = 18;
                } else
                {
                    MediumFont = 16;
                }
            }
            else
            {

                if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    MediumFont = 20;
                }
                else
                {
                    MediumFont = (App.ScreenWidth / 53.44);
                }
            }
            return MediumFont;
        }


    }

}
