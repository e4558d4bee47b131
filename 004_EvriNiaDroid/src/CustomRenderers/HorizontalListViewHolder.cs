/*
 * Holds the inflated row view and its button for the horizontal list adapter, which assigns the
 * button after construction.
 */
using Android.Views;
using Android.Widget;
using V7 = Android.Support.V7.Widget;

namespace EvriNia.Droid.CustomRenderers
{

    public class HorizontalListViewHolder : V7.RecyclerView.ViewHolder
    {

        public View ContentTile { get; set; }

        public Button button { get; set; }

        public HorizontalListViewHolder(View itemView) : base(itemView)
        {
            this.ContentTile = itemView;
        }
    }

}
