/*
 * Builds the pages of a cover-flow pager from ImageItemsViewModel items. Each page inflates
 * item_coverflow, loads the item's image with Picasso, shows its description and a marquee title,
 * and stores the inner views in an Items object on the page's Tag. Tapping an image runs the
 * ContentCoverflowSelected command with the image's id, read from the image view's Tag.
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
public class SampleCoverFlowAdapter : CoverFlowAdapter<ImageItemsViewModel>
{
    private Context _context;
    /// <summary>
    /// Reassigned on every InstantiateItem, so it refers to the title of the latest page built.
    /// </summary>
    TextView EpisodeViewText;
    public SampleCoverFlowAdapter(Context context, ObservableCollection<ImageItemsViewModel> items) :base(context,items)
    {
        _context = context;
    }

    public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
    {
        var item = Items[position];
        var view = LayoutInflater.From(_context).Inflate(Resource.Layout.item_coverflow, null);

        ImageView iv_image = (ImageView)view.FindViewById(Resource.Id.iv_image);


        // Also stores the item's id on the image view's Tag, which V_Click reads.
        LoadContent(item.ImageID, item.ImageSource, iv_image);

        TextView txt_author = (TextView)view.FindViewById(Resource.Id.txt_author);
        txt_author.SetText(item.Description, TextView.BufferType.Normal);
        txt_author.SetTextSize(Android.Util.ComplexUnitType.Sp, 10);
        txt_author.SetMaxLines(2);

        TimeSpan ts = System.DateTime.Now.TimeOfDay;
        // Description text turns white from 20:00 to 07:59. At 21:30 Hours is 21 and at 07:59
        // Hours is 7, while 08:00 keeps the layout colour.
        if (ts.Hours >= 20 || ts.Hours < 8)
        {
           
            txt_author.SetTextColor(Android.Graphics.Color.White);
        }
        EpisodeViewText = (TextView)view.FindViewById(Resource.Id.EpisodeTextView);
        EpisodeViewText.SetText(item.Title, TextView.BufferType.Normal);
        EpisodeViewText.SetMaxLines(1);
        EpisodeViewText.SetSingleLine(true);
        EpisodeViewText.Focusable = true;
        EpisodeViewText.FocusableInTouchMode = false;
        EpisodeViewText.HorizontalScrollBarEnabled = false;
        EpisodeViewText.Ellipsize = Android.Text.TextUtils.TruncateAt.Marquee;
        EpisodeViewText.SetMarqueeRepeatLimit(10);
        // Selecting the view is what starts the marquee scroll.
        EpisodeViewText.Selected = true;
        EpisodeViewText.Visibility = ViewStates.Visible;
        EpisodeViewText.SetPadding(20, 0, 20, 0);
        var iv_image_playicon = (ImageViewAsync)view.FindViewById(Resource.Id.imgPlayIcon);
       
        TextView txtDetails = (TextView)view.FindViewById(Resource.Id.txt_author);
        TextView episodeText = (TextView)view.FindViewById(Resource.Id.EpisodeTextView);
        // These are the same views found above, looked up again by id.
        Items innerContent = new Items { DetailsText = txtDetails, EpisodeText = episodeText, PlayIcon = iv_image_playicon };
        view.Tag = innerContent;
        iv_image.Click += V_Click;
        container.AddView(view);
        return view;
    }
    void LoadContent(string id,string imageUrl, ImageView imageview)
{

    try
    {
        // With no URL, no image is requested and the Tag stays unset.
        if (!string.IsNullOrEmpty(imageUrl))
        {
            imageview.Tag = id;
            // Fetches a URL resized to height 510, then Picasso resizes to 510×310 and crops to
            // the centre, showing the placeholder until the image arrives.
            Picasso.With(Android.App.Application.Context).Load(BackendUtility.GetResizeURLHeight(imageUrl,510)).Placeholder(Resource.Drawable.show_placeholder).Resize(510, 310).CenterCrop().Into(imageview);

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
            // The command is taken from the first item, whichever image was tapped. Any exception,
            // including a missing Tag, is ignored.
            Items.ElementAt(0).ContentCoverflowSelected.Execute(v.Tag.ToString());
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
