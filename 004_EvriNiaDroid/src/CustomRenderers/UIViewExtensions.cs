/*
 * Extension methods that draw a RoundedBoxView's background color, corner radius and border onto
 * an Android View through one GradientDrawable. InitializeFrom creates that drawable, installs it
 * as the view's background and applies all three properties. UpdateFrom reapplies only the
 * property named in a change notification. UpdateBorder and UpdateCornerRadius act only while the
 * view's background is a GradientDrawable, so they do nothing before InitializeFrom runs or after
 * something else replaces the background.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using EvriNia.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace EvriNia.Droid.CustomRenderers
{
    public static class UIViewExtensions
    {
        public static void InitializeFrom(this View nativeControl, EvriNia.Controls.RoundedBoxView formsControl)
        {
            // If either argument is null, the method returns without touching the view.
            if (nativeControl == null || formsControl == null)
            {
                return;
            }

            GradientDrawable layerDrawable = new GradientDrawable();

            layerDrawable.SetColor(formsControl.BackgroundColor.ToAndroid());

            // View.Background's setter maps to setBackground, added in API 16 (JellyBean); older
            // releases use the deprecated SetBackgroundDrawable.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBean)
            {
                nativeControl.Background = layerDrawable;
            }
            else
            {
                nativeControl.SetBackgroundDrawable(layerDrawable);
            }

            // These calls must come after the drawable is installed, because both look for a
            // GradientDrawable background.
            UpdateCornerRadius(nativeControl, formsControl.CornerRadius);
            UpdateBorder(nativeControl, formsControl.BorderColor, formsControl.BorderThickness);
        }

        public static void UpdateFrom(this View nativeControl, EvriNia.Controls.RoundedBoxView formsControl, string propertyChanged)
        {
            if (nativeControl == null || formsControl == null)
            {
                return;
            }

            // Each check compares against one property name, so a call applies at most one change.
            // A change to either border color or border thickness reapplies both current border
            // values.
            if (propertyChanged == EvriNia.Controls.RoundedBoxView.CornerRadiusProperty.PropertyName)
            {
                UpdateCornerRadius(nativeControl, formsControl.CornerRadius);
            }

            if (propertyChanged == VisualElement.BackgroundColorProperty.PropertyName)
            {
                if (nativeControl.Background is GradientDrawable gradientDrawable)
                {
                    gradientDrawable.SetColor(formsControl.BackgroundColor.ToAndroid());
                }
            }            

            if (propertyChanged == EvriNia.Controls.RoundedBoxView.BorderColorProperty.PropertyName)
            {
                UpdateBorder(nativeControl, formsControl.BorderColor, formsControl.BorderThickness);
            }

            if (propertyChanged == EvriNia.Controls.RoundedBoxView.BorderThicknessProperty.PropertyName)
            {
                UpdateBorder(nativeControl, formsControl.BorderColor, formsControl.BorderThickness);
            }
        }

        public static void UpdateBorder(this View nativeControl, Color color, int thickness)
        {
            if (nativeControl.Background is GradientDrawable gradientDrawable)
            {
                // Multiplies by a fixed factor of 3 rather than the display density; for example,
                // a thickness of 2 gives a 6 px stroke.
                int strockThickness = thickness * 3;

                gradientDrawable.SetStroke(strockThickness, color.ToAndroid());
            }
        }

        public static void UpdateCornerRadius(this View nativeControl, double cornerRadius)
        {
            if (nativeControl.Background is GradientDrawable gradientDrawable)
            {
                // Multiplies by a fixed factor of 3.7; for example, a corner radius of 10 becomes
                // 37 px.
                float radius = (float)(cornerRadius * 3.7);

                gradientDrawable.SetCornerRadius(radius);
            }
        }
    }
}
