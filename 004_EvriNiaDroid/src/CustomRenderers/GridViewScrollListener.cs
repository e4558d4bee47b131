/*
 * Scroll listener that requests the next page of content when the user scrolls forward to the end
 * of the list. Forward means downward on mobile devices and rightward on all others. It remembers
 * the item count it last saw, so only one page request is made each time the list grows.
 */
using System.Linq;
using Android.Support.V7.Widget;
using EvriNia.Controls;
using EvriNia.DAL.Models;
using EvriNia.Droid.CustomRenderers;
using EvriNia.ViewModels;
using static EvriNia.DAL.Models.ApplicationContext;

namespace EvriNia.Droid.CustomRenderers
{
    public class GridViewScrollListener : RecyclerView.OnScrollListener
    {
        private ContentGridView _gridView;
        private ScrollRecyclerView _recyclerView;
        /// <summary>
        /// Refreshed on every forward scroll from the RecyclerView and its LinearLayoutManager.
        /// </summary>
        int pastVisiblesItems, visibleItemCount, totalItemCount;
        private int previousTotal = 0;
        private bool loading = true;

        public GridViewScrollListener(ContentGridView gridView, ScrollRecyclerView recyclerView)
        {
            _gridView = gridView;
            _recyclerView = recyclerView;
        }

        public override async void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);
            // Mobile devices use the vertical list, so only positive dy counts. Other devices use
            // the horizontal list, where only positive dx counts.
            if (ApplicationContext.DeviceType == DeviceStyle.Mobile)
            {
                if (dy > 0)
                {
                    await LoadMoreContent();
                }
            }
            else
            {
                if (dx > 0)
                {
                    await LoadMoreContent();
                }
            }
        }

        /// <summary>
        /// Trace: loading starts true and previousTotal starts at 0. On a scroll with 10 items, 10
        /// &gt; 0 clears loading and stores 10. If the first visible item is 6 and 4 items are
        /// visible, 6 + 4 &gt;= 10 sets loading again and fetches. No further fetch happens until
        /// the count rises above 10.
        /// </summary>
        private async System.Threading.Tasks.Task LoadMoreContent()
        {
            visibleItemCount = _recyclerView.ChildCount;
            totalItemCount = _recyclerView.GetLayoutManager().ItemCount;
            pastVisiblesItems = (_recyclerView.GetLayoutManager() as LinearLayoutManager).FindFirstVisibleItemPosition();

            if (loading)
            {
                if (totalItemCount > previousTotal)
                {
                    loading = false;
                    previousTotal = totalItemCount;
                }
            }
            if (!loading && (visibleItemCount + pastVisiblesItems) >= totalItemCount)
            {
                loading = true;
                // The page request goes through the first item, so ItemsSource must be non-empty.
                await _gridView.ItemsSource.Cast<ContentTileViewModel>().ToArray()[0].GetPagedContent();
            }
        }

    }
}
