/*
 * Builds rotated cover-flow pages for phones. Each page inflates item_coverflow_mobile, turns it
 * by -90 degrees, loads the item's image and shows the title as a marquee. The image view's Tag
 * holds "id,position", so a tap first brings that page to the centre of the pager, and only a tap
 * on the current page runs the ContentCoverflowSelected command. The pager is held through a weak
 * reference and may be absent.
 */
using System;
using System.Net;
using Android.App;
using Android.Views;
using Android.Widget;
using FFImageLoading.Views;
using Square.Picasso;
using EvriNia.Droid;
using EvriNia.ViewModels.Common;
using System.Collections.ObjectModel;
using EvriNia.ViewModels;
using Android.Graphics;
using System.Net.Http;
using System.Linq;
using Java.Lang;
using Android.Content;
using Android.Support.V4.View;

namespace EvriNia.Droid.CustomRenderers
{
public class SampleCoverFlowAdapterMobile : CoverFlowAdapter<ImageItemsViewModel>
{
    private Context _context;
    /// <summary>
    /// Weak so the adapter does not keep the pager alive; with a null pager, a tap goes straight to
    /// the command.
    /// </summary>
    System.WeakReference<ViewPager> viewPager;

    public SampleCoverFlowAdapterMobile(Context context, ObservableCollection<ImageItemsViewModel> items,ViewPager pager = null) :base(context,items)
    {
        _context = context;
        viewPager = new System.WeakReference<ViewPager>(pager);
    }

    public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
    {
        var item = Items[position];
        var view = LayoutInflater.From(_context).Inflate(Resource.Layout.item_coverflow_mobile, null);
        view.Rotation = -90;

        ImageView iv_image = (ImageView)view.FindViewById(Resource.Id.iv_image);
        LoadContent(item.ImageID,item.ImageSource, iv_image,position);

        TextView listtextView = (TextView)view.FindViewById(Resource.Id.EpisodeTextView);
        listtextView.SetText(item.Title, TextView.BufferType.Normal);
        listtextView.SetMaxLines(1);
        listtextView.SetSingleLine(true);
        listtextView.Focusable = true;
        listtextView.FocusableInTouchMode = false;
        listtextView.HorizontalScrollBarEnabled = false;
        listtextView.Ellipsize = Android.Text.TextUtils.TruncateAt.Marquee;
        listtextView.SetMarqueeRepeatLimit(100);
        listtextView.Visibility = ViewStates.Visible;
       listtextView.SetPadding(20, 0, 20, 0);
        // Stops the title's parent from intercepting touch events.
        listtextView.Parent.RequestDisallowInterceptTouchEvent(true);

                var iv_image_playicon =  (ImageView)view.FindViewById(Resource.Id.imgPlayIcon);

        TextView episodeText = (TextView)view.FindViewById(Resource.Id.EpisodeTextView);
        Items innerContent = new Items { EpisodeText = episodeText, PlayIcon=iv_image_playicon};
        view.Tag = innerContent;
        iv_image.Click += V_Click;

        container.AddView(view);
        return view;
    }
    void LoadContent(string id, string imageUrl, ImageView imageview,int position)
    {

        try
        {
            if (!string.IsNullOrEmpty(imageUrl))
            {
                // For example, id "42" at position 3 gives "42,3", which V_Click splits apart
                // again.
                imageview.Tag = id + "," + position.ToString();
                // Asks for a 510×300 resized URL; Picasso then resizes to 510×310, crops to the
                // centre and shows the placeholder meanwhile.
                Picasso.With(Android.App.Application.Context).Load(BackendUtility.GetResizeURL(imageUrl, 510,300)).Placeholder(Resource.Drawable.show_placeholder).Resize(510, 310).CenterCrop().Into(imageview);

            }
        }
        catch (System.Exception ex)
        {

        }

    }
    private void V_Click(object sender, System.EventArgs e)
    {
        try
        {

            var v = sender as View;
            string[] args= v.Tag.ToString().Split(',');
            ViewPager pager;
            viewPager.TryGetTarget(out pager);
            if (pager != null)
            {
                // With the pager at 1 and tag "42,3", the tap scrolls to page 3 and returns. A
                // second tap, now at 3, runs the command with "42".
                var position = pager.CurrentItem;
                var newPosition = Convert.ToInt32(args[1]);
                // keep the item selection consistent between the popup & the list
               if(position != newPosition)
                {
                    pager.SetCurrentItem(newPosition, true);
                    return;
                }
            }
            // The command comes from the first item. Exceptions, such as an image with no Tag, are
            // ignored.
            Items.ElementAt(0).ContentCoverflowSelected.Execute(args[0].ToString());
            
        }
        catch (System.Exception ex)
        {

        }
    }
    Bitmap GetImageBitmapFromUrl(string url)
    {
        Bitmap imageBitmap = null;

        try
        {
            using (var webClient = new WebClient())
            {
                var imageBytes = webClient.DownloadData(url);
                if (imageBytes != null && imageBytes.Length > 0)
                {
                    Bitmap bitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                    imageBitmap = bitmap;
                }
            }
        }
        catch (System.Exception ex)
        {

        }

        return imageBitmap;
    }

}
}
