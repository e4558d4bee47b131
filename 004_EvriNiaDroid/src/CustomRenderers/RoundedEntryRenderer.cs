/*
 * Styles MyEntry controls with a white rounded background whose border stroke signals error state,
 * plus an asset font, size, gravity and padding. The drawable is built once in OnElementChanged
 * and kept in gd. Property changes only restroke it: red when Error is set, the entry's
 * BorderColor otherwise.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using EvriNia.Controls;
using EvriNia.DAL.Models;
using EvriNia.Droid.CustomRenderers;
using EvriNia.Droid.Common;
using Color = Xamarin.Forms.Color;

[assembly: ExportRenderer(typeof(MyEntry), typeof(RoundedEntryRenderer))]
namespace EvriNia.Droid.CustomRenderers
{
    public class RoundedEntryRenderer : EntryRenderer
    {
        MyEntry myEntry;

        GradientDrawable gd;

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            myEntry = (MyEntry)e.NewElement;
            string fontType = myEntry.FontFamily + ".ttf";
            float fontSize = (float)myEntry.FontSize;

            if (Control != null)
            {
                //To Change the Font of Control
                Typeface font = Typeface.CreateFromAsset(global::Xamarin.Forms.Forms.Context.Assets, fontType);

                gd = new GradientDrawable();
                gd.SetColor(Android.Graphics.Color.White);
                gd.SetCornerRadius((float)myEntry.BorderCornerRadius);
                // The colour goes through a hex string and back into an Android colour.
                gd.SetStroke(myEntry.BorderStroke, Color.FromHex(myEntry.BorderColor.ToHex()).ToAndroid());

                Control.SetTextSize(ComplexUnitType.Sp, fontSize);
                Control.SetBackground(gd);
                Control.Typeface = font;
                Control.LongClickable = myEntry.IsLongClickable;

                // LeftAllignment wins if both alignment flags are set.
                if (myEntry.LeftAllignment)
                {
                    Control.Gravity = Android.Views.GravityFlags.Left | Android.Views.GravityFlags.CenterVertical;
                }
                else if (myEntry.BottomAllignment)
                {
                    // Top combined with Bottom is Android's FillVertical gravity.
                    Control.Gravity = Android.Views.GravityFlags.Top | Android.Views.GravityFlags.Bottom;
                }
                else
                {
                    Control.Gravity = Android.Views.GravityFlags.Center;

                }

                // On mobile the left edge gets three times PeddingValue. For example, PeddingValue
                // 5 at density 2.0 gives 30px on the left and 10px on the other edges.
                if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                {
                    int paddingDp = myEntry.PeddingValue;

                    int paddingPx = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip,
                                    paddingDp, base.Context.Resources.DisplayMetrics);
                    int paddingRight = paddingDp * 3;

                    int paddingPxRight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip,
                                  paddingRight, base.Context.Resources.DisplayMetrics);

                    Control.SetPadding(paddingPxRight, paddingPx, paddingPx, paddingPx);
                }
                else
                {
                    int paddingDp = myEntry.PeddingValue;

                    int paddingPx = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip,
                                    paddingDp, base.Context.Resources.DisplayMetrics);

                    int paddingDpRight = myEntry.PeddingRightValue;

                    int paddingPxRight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip,
                                    paddingDpRight, base.Context.Resources.DisplayMetrics);
                    // A PeddingRightValue of 0 means the right edge reuses the shared padding.
                    Control.SetPadding(paddingPx, paddingPx, paddingDpRight == 0 ? paddingPx : paddingPxRight, paddingPx);
                }

            }


        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName.Equals(Constants.Error))
            {
                // Error becoming false leaves the stroke as it is; the normal colour returns on
                // the next unrelated property change.
                if (myEntry.Error)
                {
                    gd.SetStroke(myEntry.BorderStroke, Android.Graphics.Color.Red);
                }
            }
            else if (e.PropertyName.Equals(Constants.IsEmpty))
            {
                if (myEntry.IsEmpty)
                {
                    gd.SetStroke(myEntry.BorderStroke, Color.FromHex(myEntry.BorderColor.ToHex()).ToAndroid());
                    // Clears the flag, so the next reset needs IsEmpty set true again. The change
                    // this raises comes back here with IsEmpty false and does nothing.
                    myEntry.IsEmpty = false;
                }

            }
            else if (!myEntry.Error)
            {
                gd.SetStroke(myEntry.BorderStroke, Color.FromHex(myEntry.BorderColor.ToHex()).ToAndroid());

            }

        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            myEntry = null;
            // gd stays null when Control was null at attach time.
            gd?.Dispose();
            gd = null;
        }

    }
}
