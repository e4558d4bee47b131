/*
 * Scales a size given for a fixed reference screen to the current device, using App.ScreenWidth
 * and App.ScreenHeight. The reference is 640x1136 on phones and 1024x768 on tablets and every
 * other idiom.
 */
using System;
using Xamarin.Forms;

namespace EvriNia.Services
{
    public class SizeCalculator
    {
        private static int staticWidthMobile = 640;
        private static int staticHeightMobile = 1136;
        private static int staticWidthTablet = 1024;
        private static int staticHeightTablet = 768;

        /// <summary>
        /// Each call also overwrites these shared static fields; every method returns its own
        /// result, so callers need not read them.
        /// </summary>
        private static int resultWidth;
        private static int resultHeight;
        public static string Version;

        public static int GetWidth(int width)
        {
            if (Device.Idiom == TargetIdiom.Phone)
            {
                // Integer arithmetic truncates: with ScreenWidth 320, GetWidth(100) gives
                // 320*100/640 = 50, and GetWidth(3) gives 960/640 = 1.
                resultWidth = (App.ScreenWidth * width) / staticWidthMobile;
            }
            else
            {
                resultWidth = (App.ScreenWidth * width) / staticWidthTablet;
            }
            return resultWidth;
        }

        public static int GetHeight(int height)
        {
            if (Device.Idiom == TargetIdiom.Phone)
            {
                // Height scales the same way against the phone reference height or, below, the
                // tablet one.
                resultHeight = (App.ScreenHeight * height) / staticHeightMobile;
            }
            else
            {
                resultHeight = (App.ScreenHeight * height) / staticHeightTablet;
            }
            return resultHeight;
        }

    }
}
