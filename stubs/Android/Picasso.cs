// Stand-in for Square's Picasso Android binding (Square.Picasso; not served): image requests by URL or
// resource id, with placeholder, resize, crop, rotation, transformation and network policy, loaded into an
// ImageView. Plain: there is no image codec on this device, so a request loads no pixels: its view keeps
// the picture's name (the URL, or the resource's name); the cache it invalidates is empty.
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Widget;

namespace Square.Picasso
{
    public interface ITransformation : IJavaObject
    {
        string Key { get; }

        Bitmap Transform(Bitmap source);
    }

    public sealed class NetworkPolicy : Java.Lang.Object
    {
        NetworkPolicy() { }

        public static NetworkPolicy Offline { get; } = new NetworkPolicy();
    }

    public class Picasso : Java.Lang.Object
    {
        static Picasso singleton;

        Picasso() { }

        public static Picasso With(Context context) => singleton ?? (singleton = new Picasso());

        public RequestCreator Load(string path) => new RequestCreator(path);

        public RequestCreator Load(int resourceId) => new RequestCreator(Android.App.Application.Context.Resources.GetResourceEntryName(resourceId));

        public void Invalidate(string path) { }
    }

    /// <summary>A request being built; Into gives the view the picture's name (no image codec here).</summary>
    public class RequestCreator : Java.Lang.Object
    {
        readonly string picture;

        internal RequestCreator(string picture) { this.picture = picture; }

        public RequestCreator Placeholder(int placeholderResId) => this;
        public RequestCreator Resize(int targetWidth, int targetHeight) => this;
        public RequestCreator CenterCrop() => this;
        public RequestCreator Rotate(float degrees) => this;
        public RequestCreator Transform(ITransformation transformation) => this;
        public RequestCreator NetworkPolicy(NetworkPolicy policy, params NetworkPolicy[] additional) => this;

        public void Into(ImageView target) { target.Picture = picture; }
    }
}
