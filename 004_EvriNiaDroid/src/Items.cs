/*
 * Holder for one cover-flow page's views. It derives from Java.Lang.Object so it can sit in the
 * page's Tag, where CoverFlowTransformer casts it back.
 */
using System;
using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;


namespace EvriNia.Droid
{
    public class Items : Java.Lang.Object
    {
        public TextView Timer { get; set; }

        public ImageView PlayIcon { get; set; }

        public TextView DetailsText { get; set; }

        public TextView EpisodeText { get; set; }


    }

}
