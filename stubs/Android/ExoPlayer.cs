// Stand-in for the ExoPlayer 1 Android binding (Com.Google.Android.Exoplayer.*; not served), which the
// Android head's audio player is built on: the player and its factory, the track renderer built over an
// extractor source reading a URI, the player control, the audio capabilities receiver and the user agent.
// Plain: there is no audio device or codec here, so a prepared player stays preparing (it reads and plays
// nothing); what the app sets (play when ready, seek position) is kept and the listeners hear each state.
// A type marked "namespace" is there so that a file's `using` of its namespace resolves.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Com.Google.Android.Exoplayer
{
    /// <summary>The player's states and constants.</summary>
    public static class ExoPlayer
    {
        public const int StateIdle = 1;
        public const int StatePreparing = 2;
        public const int StateBuffering = 3;
        public const int StateReady = 4;
        public const int StateEnded = 5;
        public const long UnknownTime = -1;
    }

    public interface IExoPlayer : IJavaObject
    {
        bool PlayWhenReady { get; set; }
        int PlaybackState { get; }
        long CurrentPosition { get; }
        long Duration { get; }

        void AddListener(IExoPlayerListener listener);
        void Prepare(params TrackRenderer[] renderers);
        void SeekTo(long positionMs);
        void Release();
    }

    public interface IExoPlayerListener : IJavaObject
    {
        void OnPlayerStateChanged(bool playWhenReady, int playbackState);
        void OnPlayerError(ExoPlaybackException error);
    }

    public class ExoPlaybackException : Java.Lang.Exception
    {
        public ExoPlaybackException(string message) : base(message) { }
    }

    public static class ExoPlayerFactory
    {
        public static IExoPlayer NewInstance(int rendererCount) => new Player();

        sealed class Player : Java.Lang.Object, IExoPlayer
        {
            readonly List<IExoPlayerListener> listeners = new List<IExoPlayerListener>();
            bool playWhenReady;
            long position;

            public int PlaybackState { get; private set; } = ExoPlayer.StateIdle;
            public long CurrentPosition => position;
            public long Duration => ExoPlayer.UnknownTime;

            public bool PlayWhenReady
            {
                get => playWhenReady;
                set
                {
                    if (playWhenReady == value)
                        return;
                    playWhenReady = value;
                    Notify();
                }
            }

            public void AddListener(IExoPlayerListener listener) { listeners.Add(listener); }

            /// <summary>The renderers' sources have nothing to read on this device, so it stays preparing.</summary>
            public void Prepare(params TrackRenderer[] renderers)
            {
                PlaybackState = ExoPlayer.StatePreparing;
                Notify();
            }

            public void SeekTo(long positionMs) { position = positionMs; }

            public void Release()
            {
                PlaybackState = ExoPlayer.StateIdle;
                listeners.Clear();
            }

            void Notify()
            {
                foreach (var listener in listeners.ToArray())
                    listener.OnPlayerStateChanged(playWhenReady, PlaybackState);
            }
        }
    }

    public abstract class TrackRenderer : Java.Lang.Object { }

    public interface ISampleSource : IJavaObject { }

    public class MediaCodecAudioTrackRenderer : TrackRenderer
    {
        public MediaCodecAudioTrackRenderer(ISampleSource source) { Source = source; }

        public ISampleSource Source { get; }
    }
}

namespace Com.Google.Android.Exoplayer.Extractor
{
    /// <summary>A source of samples extracted from the media at a URI.</summary>
    public sealed class ExtractorSampleSource : Java.Lang.Object, ISampleSource
    {
        public ExtractorSampleSource(global::Android.Net.Uri uri, Upstream.IDataSource dataSource, Upstream.IAllocator allocator, int requestedBufferSize)
        {
            Uri = uri;
            DataSource = dataSource;
        }

        public global::Android.Net.Uri Uri { get; }
        public Upstream.IDataSource DataSource { get; }
    }
}

namespace Com.Google.Android.Exoplayer.Upstream
{
    public interface IDataSource : IJavaObject { }

    public interface IAllocator : IJavaObject { }

    public sealed class DefaultUriDataSource : Java.Lang.Object, IDataSource
    {
        public DefaultUriDataSource(Context context, string userAgent) { UserAgent = userAgent; }

        public string UserAgent { get; }
    }

    public sealed class DefaultAllocator : Java.Lang.Object, IAllocator
    {
        public DefaultAllocator(int individualAllocationSize) { }
    }
}

namespace Com.Google.Android.Exoplayer.Util
{
    public static class ExoPlayerUtil
    {
        /// <summary>"name/package (Linux;Android release)".</summary>
        public static string GetUserAgent(Context context, string applicationName)
            => applicationName + "/" + context.PackageName + " (Linux;Android " + global::Android.OS.Build.VERSION.Release + ")";
    }

    /// <summary>The media controls' view of a player.</summary>
    public class PlayerControl : Java.Lang.Object, MediaController.IMediaPlayerControl
    {
        public PlayerControl(IExoPlayer exoPlayer) { ExoPlayer = exoPlayer; }

        public IExoPlayer ExoPlayer { get; }
    }
}

namespace Com.Google.Android.Exoplayer.Audio
{
    public sealed class AudioCapabilities : Java.Lang.Object { }

    /// <summary>Hears of audio output changes (HDMI plugs); there are none on this device.</summary>
    public sealed class AudioCapabilitiesReceiver : Java.Lang.Object
    {
        public AudioCapabilitiesReceiver(Context context, IListener listener) { }

        public AudioCapabilities Register() => new AudioCapabilities();

        public void Unregister() { }

        public interface IListener : IJavaObject
        {
            void OnAudioCapabilitiesChanged(AudioCapabilities audioCapabilities);
        }
    }
}

namespace Com.Google.Android.Exoplayer.Chunk
{
    public class ChunkSampleSource : Java.Lang.Object { } // namespace
}
