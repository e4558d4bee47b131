/*
 * Adapter that sizes a ViewPager from an observable collection of image view models. A page is
 * matched by identity: the object a position is registered with is its view. DestroyItem relies on
 * that when it casts the object back to a View and removes it from the container.
 */
using System;
using Xfx;
using Android.Widget;
using Android.OS;
using FFImageLoading;
using Android.Content;
using Android.Views;
using Android.Support.V4.View;
using EvriNia.ViewModels;
using Android.Runtime;
using System.Collections.ObjectModel;
using Android.Graphics;
using System.Linq;

namespace EvriNia.Droid
{
    public class CoverFlowAdapter<T> : PagerAdapter
    {
        Context context;
        public ObservableCollection<ImageItemsViewModel> Items { get; set; }

        public CoverFlowAdapter(Context context, ObservableCollection<ImageItemsViewModel> items)
        {
            this.context = context;
            this.Items = items;
        }

        public override int Count
        {
            get{
                var result=0;
                // A null or empty collection gives a count of 0, so the pager shows no pages
                // instead of failing on a null reference.
                if (Items != null && Items.Count > 0)
                {
                    result = this.Items.Count();
                }
                return result;
            }
        }

        public override bool IsViewFromObject(View view , Java.Lang.Object objectValue)
        {
            return view == objectValue;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
        {
            container.RemoveView((View) objectValue);
        }

    }

}
