/*
 * Binds a horizontal RecyclerView to the items of the HorizontalListView element behind the given
 * renderer, and shows each item as a button. The renderer's ListType string picks the row layout
 * and the item type that ItemsSource is cast to: Categories, TargetAudience, DefaultsortOrder or
 * sortOrder. OnCreateViewHolder inflates a row and wires up its button click. OnBindViewHolder
 * writes the item's name into the button text and its ID into the button Tag, and the click
 * handler reads that Tag back and passes it to the ContentTileSelected command. ItemCount and
 * binding read ItemsSource again on each call and do not cache it.
 */
using Android.Views;
using Android.Widget;
using System;
using System.Linq;
using EvriNia.Controls;
using EvriNia.ViewModels;
using V7 = Android.Support.V7.Widget;

namespace EvriNia.Droid.CustomRenderers
{
    public class HorizontalListDataSource : V7.RecyclerView.Adapter
    {
        /// <summary>
        /// Renderer whose ListType and Element.ItemsSource drive every method here; the adapter
        /// keeps no item list of its own.
        /// </summary>
        public HorizontalListViewRenderer contentTileView;
        public HorizontalListDataSource(HorizontalListViewRenderer tileView)
        {
            this.contentTileView = tileView;
        }

        /// <summary>
        /// Returns 0 and 1 for alternate positions, so even and odd rows are recycled in separate
        /// pools. OnCreateViewHolder ignores viewType, so both pools use the same layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position % 2;
        }

        public override V7.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // DefaultOrderList and SortList rows use the sort item layout, and every other
            // ListType uses the section item layout. Both layouts must contain a button with id
            // buttonshowlist.
            var view = (contentTileView.ListType == "DefaultOrderList" || contentTileView.ListType == "SortList") ? LayoutInflater.From(parent.Context)
               .Inflate(Resource.Layout.horizontalsortlistitem_layout, parent, false) : LayoutInflater.From(parent.Context)
               .Inflate(Resource.Layout.horizontallistsectionlistitem_layout, parent, false);

            var vh = new HorizontalListViewHolder(view);
            vh.button = view.FindViewById<Button>(Resource.Id.buttonshowlist);
            // The handler is attached once per created holder, not on each bind. A recycled row
            // therefore keeps one subscription, and the clicked item is identified only by the Tag
            // that OnBindViewHolder writes.
            vh.button.Click += ContentTile_Click;
            return vh;
        }

        public override void OnBindViewHolder(V7.RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as HorizontalListViewHolder;
            if (this.contentTileView.ListType == "Category")
            {
                // ItemsSource is cast and copied to an array on every bind, then indexed by
                // position, so position must be below the ItemCount for the same ListType.
                var article = (((Xamarin.Forms.Platform.Android.VisualElementRenderer<EvriNia.Controls.HorizontalListView>)this.contentTileView).Element.ItemsSource).Cast<Categories>().ToArray()[position];
                LoadContent(article.CategoryName, article.CategoryID, article.CategoryBackColor, article.CategoryForeColor, vh.ContentTile.FindViewById<Button>(Resource.Id.buttonshowlist));
            }
            if (this.contentTileView.ListType == "Agegroup")
            {
                var article = (((Xamarin.Forms.Platform.Android.VisualElementRenderer<EvriNia.Controls.HorizontalListView>)this.contentTileView).Element.ItemsSource).Cast<TargetAudience>().ToArray()[position];
                LoadContent(article.AgeGroup, article.AgeID, article.AgeColor, article.AgeForeColor, vh.ContentTile.FindViewById<Button>(Resource.Id.buttonshowlist));
            }
            if (this.contentTileView.ListType == "DefaultOrderList")
            {
                var article = (((Xamarin.Forms.Platform.Android.VisualElementRenderer<EvriNia.Controls.HorizontalListView>)this.contentTileView).Element.ItemsSource).Cast<DefaultsortOrder>().ToArray()[position];
                LoadSortContent(article.SortName, article.SortID, article.SortDefault, vh.ContentTile.FindViewById<Button>(Resource.Id.buttonshowlist));
            }
            if (this.contentTileView.ListType == "SortList")
            {
                var article = (((Xamarin.Forms.Platform.Android.VisualElementRenderer<EvriNia.Controls.HorizontalListView>)this.contentTileView).Element.ItemsSource).Cast<sortOrder>().ToArray()[position];
                LoadSortContent(article.SortName, article.SortID, article.SortDefault, vh.ContentTile.FindViewById<Button>(Resource.Id.buttonshowlist));
            }
        }

        /// <summary>
        /// Sets the button text to the sort name and its Tag to the sort ID. A null or empty name
        /// leaves the button as it was, so a recycled button keeps the previous item's text and
        /// Tag. Exceptions are discarded.
        /// </summary>
        private void LoadSortContent(string sortName, int? sortID, bool? sortDefault, Button button)
        {
            try
            {
                if (!string.IsNullOrEmpty(sortName))
                {
                    button.Text = sortName;
                    button.Tag = sortID;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Makes the same text and Tag assignment as LoadSortContent, for category and age group
        /// items; a null or empty name again leaves the button unchanged.
        /// </summary>
        private void LoadContent(string name, int? id, string backcolor, string forecolor, Button button)
        {
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    button.Text = name;
                    button.Tag = id;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns a button tap into a command call. The command comes from the first item of
        /// ItemsSource, not from the tapped item; the tapped item is known only through the button
        /// Tag. Category, Agegroup and DefaultOrderList pass the Tag as a string, while SortList
        /// converts it to an int first, so a Tag of 3 is passed as "3" or as 3. A null Tag or an
        /// empty source throws, and the exception is discarded.
        /// </summary>
        private void ContentTile_Click(object sender, EventArgs e)
        {
            try
            {
                var button = sender as Button;
                if (this.contentTileView.ListType == "Category")
                {
                    var content = this.contentTileView.Element.ItemsSource.Cast<Categories>().ToArray()[0];

                    content.ContentTileSelected.Execute(button.Tag.ToString());
                }
                if (this.contentTileView.ListType == "Agegroup")
                {
                    var content = this.contentTileView.Element.ItemsSource.Cast<TargetAudience>().ToArray()[0];

                    content.ContentTileSelected.Execute(button.Tag.ToString());
                }
                if (this.contentTileView.ListType == "DefaultOrderList")
                {
                    var content = this.contentTileView.Element.ItemsSource.Cast<DefaultsortOrder>().ToArray()[0];

                    content.ContentTileSelected.Execute(button.Tag.ToString());
                }
                if (this.contentTileView.ListType == "SortList")
                {
                    var content = this.contentTileView.Element.ItemsSource.Cast<sortOrder>().ToArray()[0];

                    int Id = Convert.ToInt32(button.Tag);
                    content.ContentTileSelected.Execute(Id);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Counts items by casting ItemsSource to the type for the current ListType. Agegroup,
        /// DefaultOrderList and SortList return 0 when ItemsSource is null, and an unrecognised
        /// ListType also returns 0.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (this.contentTileView.ListType == "Category")
                {
                    return this.contentTileView.Element.ItemsSource.Cast<Categories>().Count();
                }
                else if (this.contentTileView.ListType == "Agegroup" && this.contentTileView.Element.ItemsSource != null)
                {
                    return this.contentTileView.Element.ItemsSource.Cast<TargetAudience>().Count();
                }
                else if (this.contentTileView.ListType == "DefaultOrderList" && this.contentTileView.Element.ItemsSource != null)
                {
                    return this.contentTileView.Element.ItemsSource.Cast<DefaultsortOrder>().Count();
                }
                else if (this.contentTileView.ListType == "SortList" && this.contentTileView.Element.ItemsSource != null)
                {
                    return this.contentTileView.Element.ItemsSource.Cast<sortOrder>().Count();
                }
                else
                {
                    return 0;
                }
            }
        }

    }
}
