/*
 * Builds the renderers in one synchronous call. A DefaultUriDataSource reads the URI with the
 * given user agent, and an ExtractorSampleSource extracts the samples into its buffer. The audio
 * renderer is then handed back through player.OnRenderers.
 */
using Android.Content;
using Com.Google.Android.Exoplayer;
using Com.Google.Android.Exoplayer.Extractor;
using Com.Google.Android.Exoplayer.Upstream;

namespace EvriNia.Droid.Player
{
    /// <summary>
    /// Builds the audio renderer for a plain media file (mp3, wav, aac) read from its URI.
    /// </summary>
    public class ExtractorRendererBuilder : VideoPlayer.IRendererBuilder
    {
        private const int BufferSegmentSize = 64 * 1024;
        /// <summary>
        /// The sample buffer has 256 segments of 64 KiB, which is 16 MiB in all.
        /// </summary>
        private const int BufferSegmentCount = 256;

        private readonly Context context;
        private readonly string userAgent;
        private readonly Android.Net.Uri uri;

        public ExtractorRendererBuilder(Context context, string userAgent, Android.Net.Uri uri)
        {
            this.context = context;
            this.userAgent = userAgent;
            this.uri = uri;
        }

        public void BuildRenderers(VideoPlayer player)
        {
            var dataSource = new DefaultUriDataSource(context, userAgent);
            var sampleSource = new ExtractorSampleSource(uri, dataSource, new DefaultAllocator(BufferSegmentSize), BufferSegmentSize * BufferSegmentCount);
            // The array has RendererCount slots, and only the audio slot is filled, so the video
            // slot stays null.
            var renderers = new TrackRenderer[VideoPlayer.RendererCount];
            renderers[VideoPlayer.TypeAudio] = new MediaCodecAudioTrackRenderer(sampleSource);
            player.OnRenderers(renderers);
        }

        /// <summary>
        /// Nothing is left running to stop, because BuildRenderers has finished before it returns.
        /// </summary>
        public void Cancel()
        {
        }
    }
}
