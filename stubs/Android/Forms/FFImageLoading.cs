// Stand-in for FFImageLoading's Android parts (not served): the CachedImage renderer, ImageViewAsync, the
// image service with its load requests (file, URL, compiled resource; placeholders, downsampling, retries,
// transformations) and cache invalidation. Plain: there is no image codec on this device, so a request
// loads no pixels: its view keeps the picture's path or URL; the caches stay empty.
using System.Threading.Tasks;
using Android.Content;
using Android.Widget;
using FFImageLoading.Cache;
using FFImageLoading.Views;
using FFImageLoading.Work;
using Xamarin.Forms.Platform.Android;

namespace FFImageLoading.Views
{
    public class ImageViewAsync : ImageView
    {
        public ImageViewAsync(Context context) : base(context) { }
    }
}

namespace FFImageLoading.Cache
{
    public enum CacheType
    {
        Memory,
        Disk,
        All,
    }
}

namespace FFImageLoading.Work
{
    public enum ImageSource
    {
        Filepath,
        Url,
        ApplicationBundle,
        CompiledResource,
    }

    /// <summary>A load request being built; Into gives the view the picture's path (no image codec here).</summary>
    public class TaskParameter
    {
        internal TaskParameter(ImageSource source, string path)
        {
            Source = source;
            Path = path;
        }

        public ImageSource Source { get; }
        public string Path { get; }

        public TaskParameter Transform(ITransformation transformation) => this;
        public TaskParameter DownSample(int width = 0, int height = 0) => this;
        public TaskParameter Retry(int retryCount = 0, int millisecondDelay = 0) => this;
        public TaskParameter LoadingPlaceholder(string path, ImageSource source = ImageSource.Filepath) => this;
        public TaskParameter ErrorPlaceholder(string path, ImageSource source = ImageSource.Filepath) => this;

        public void Into(ImageViewAsync imageView) { imageView.Picture = Path; }
    }
}

namespace FFImageLoading
{
    public class ImageService
    {
        public static ImageService Instance { get; } = new ImageService();

        public TaskParameter LoadFile(string filepath) => new TaskParameter(ImageSource.Filepath, filepath);

        public TaskParameter LoadUrl(string url) => new TaskParameter(ImageSource.Url, url);

        public TaskParameter LoadCompiledResource(string resourceName) => new TaskParameter(ImageSource.CompiledResource, resourceName);

        public Task InvalidateCacheEntryAsync(string key, CacheType cacheType, bool removeSimilar = false) => Task.CompletedTask;
    }
}

namespace FFImageLoading.Forms.Droid
{
    public partial class CachedImageRenderer : ViewRenderer<CachedImage, ImageViewAsync>
    {
        public CachedImageRenderer(Context context) : base(context) { }

        public CachedImageRenderer() { }

        protected override ImageViewAsync CreateNativeControl() => new ImageViewAsync(Context);
    }
}
