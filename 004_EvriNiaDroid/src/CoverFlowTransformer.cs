/*
 * Styles each pager page by its position relative to the centred page (0 is centred, ±1 is one
 * page away). Pages farther out than visibleIndex are hidden, and the rest are rotated, shifted,
 * lowered, scaled and faded. The settings are copied from CoverFlowPager when the transformer is
 * constructed. A page left with alpha of 0.95 or more counts as the selected one: its episode
 * text, pause icon and, on tablets, details are shown, and a marquee starts after a delay. Other
 * pages show a play icon. Every page's Tag must hold an Items object.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Support.V4.View;
using Android.Text;
using Android.Views;
using Android.Widget;
using EvriNia.DAL.Models;
using EvriNia.ViewModels;

namespace EvriNia.Droid
{
    
    public class CoverFlowTransformer : Java.Lang.Object, ViewPager.IPageTransformer
    {
        private int spacing;
        private int selectedSpacing;
        private int visibleIndex;

        private float rotateFactor;
        private float rotateLimit;
        private float alphaFactor;
        private float scaleFactor;
        private float gravityFactor;
        private float listRadius;

        private const float MIN_SCALE = 0.4f;
        private const float MIN_ALPHA = 0.4f;

        public CoverFlowTransformer(Context context)
        {

            spacing = CoverFlowPager.listSpacing;
            selectedSpacing = CoverFlowPager.selectedSpacing;
            visibleIndex = CoverFlowPager.visibleIndex;

            rotateFactor = CoverFlowPager.rotateFactor;
            rotateLimit = CoverFlowPager.rotateLimit;
            alphaFactor = CoverFlowPager.alphaFactor;
            scaleFactor = CoverFlowPager.scaleFactor;
            gravityFactor = CoverFlowPager.gravityFactor;
            listRadius = CoverFlowPager.listRadius;

            // The radius is stored squared, so a radius of 10 makes the vertical divisor 100.
            this.listRadius *= this.listRadius;
        }



        public async void TransformPage(View page, float position)
        {
            // Example: with visibleIndex 2, a page at position 2.5 becomes Gone and one at 1.9
            // stays visible.
            if (position < -visibleIndex || position > visibleIndex)
            {
                page.Visibility = ViewStates.Gone;
            }
            else
            {
                page.Visibility = ViewStates.Visible;
                if (rotateFactor != 0)
                {
                    // Example: rotateFactor 30 and rotateLimit 45 give 15° at position −0.5
                    // (RotationY 15) and min(45,60)=45 at position 2 (RotationY −45), so left and
                    // right pages turn opposite ways.
                    float limRot = Math.Min(rotateLimit, Math.Abs(position * rotateFactor));
                    page.RotationY = position < 0 ? limRot : -limRot;
                }


                if (spacing != 0)
                {
                    float trans = position * spacing;
                    if (this.selectedSpacing != 0)
                    {
                        // The extra push grows with distance but is capped at selectedSpacing.
                        // With spacing 100 and selectedSpacing 50, position 0.5 gives 50+25=75 and
                        // position 2 gives 200+50=250.
                        float selTrans = Math.Min(selectedSpacing, Math.Abs(position * selectedSpacing));
                        trans += position > 0 ? selTrans : -selTrans;
                    }
                    page.TranslationX = trans;
                }

                // Parabolic drop: with gravityFactor 100 and squared radius 100, position 1 drops
                // by 1 and position 2 by 4.
                float translationY = (position * position * gravityFactor) / listRadius;
                page.TranslationY = translationY;

                if (scaleFactor != 0)
                {
                    // Example: scaleFactor 0.3 gives 0.7 at position 1, and at position 3 the 0.1
                    // result is floored to 0.4.
                    float scale = Math.Max(MIN_SCALE, 1 - Math.Abs(position * scaleFactor));
                    page.ScaleX = scale;
                    page.ScaleY = scale;
                }
                if (alphaFactor != 0)
                {
                    page.Alpha = Math.Max(MIN_ALPHA, 1 - Math.Abs(position * alphaFactor));
                }

                // Any alpha strictly between 0.3 and 0.6 snaps to 0.3, which includes the 0.4
                // floor. With alphaFactor 0 the page keeps whatever alpha it already had.
                if ((page.Alpha > 0.3) && (page.Alpha < 0.6))
                {
                    page.Alpha = 0.3f;
                }

                // Example: with alphaFactor 0.5, only pages within 0.1 of the centre reach 0.95.
                if (page.Alpha >= 0.95)
                {
                    var items = (Items)page.Tag;
					if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet)
					{
						items.DetailsText.Visibility = ViewStates.Visible;
					}
                    items.PlayIcon.SetImageResource(Resource.Drawable.ic_pause);
                    items.EpisodeText.Visibility = ViewStates.Visible;
                    // TransformPage is async void, so the pager regains control at this await; the
                    // marquee setup and horizontal scrolling run after the delay, even if the page
                    // has moved on.
                    await SelectedText(1000, items.EpisodeText);
                    items.EpisodeText.SetHorizontallyScrolling(true);
                }
                else
                {
                    var items = (Items)page.Tag;
                    items.EpisodeText.Visibility = ViewStates.Invisible;
					if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet)
					{
						items.DetailsText.Visibility = ViewStates.Invisible;
					}
                    items.PlayIcon.SetImageResource(Resource.Drawable.ic_play);
                    // Clearing Selected stops any marquee started on this text.
                    items.EpisodeText.Selected = false;

                }
            }
        }


        /// <summary>
        /// After the delay, makes the text a single line that scrolls as a marquee up to 100 times;
        /// setting Selected last is what starts the scrolling.
        /// </summary>
        async Task SelectedText(int delay, TextView txtView)
        {
            await Task.Delay(delay);
            txtView.SetMaxLines(1);
            txtView.SetSingleLine(true);
            txtView.Focusable = true;
            txtView.FocusableInTouchMode = false;
            txtView.HorizontalScrollBarEnabled = false;
            txtView.Ellipsize = TextUtils.TruncateAt.Marquee;
            txtView.SetMarqueeRepeatLimit(100);
            txtView.Selected = true;
        }
    }
}
