using System.Collections.Generic;
using Android.Views;
using Com.Google.Android.Exoplayer;
using Com.Google.Android.Exoplayer.Util;

namespace EvriNia.Droid.Player
{
    /// <summary>
    /// Wraps an ExoPlayer: the renderer builder makes its track renderers on Prepare, and the listeners
    /// hear of its state changes and errors. Used for the audio files (.mp3, .wav, .aac).
    /// </summary>
    public class VideoPlayer : Java.Lang.Object, IExoPlayerListener
    {
        /// <summary>
        /// Builds the track renderers for a player and hands them to OnRenderers.
        /// </summary>
        public interface IRendererBuilder
        {
            void BuildRenderers(VideoPlayer player);

            void Cancel();
        }

        public interface IListener
        {
            void OnStateChanged(bool playWhenReady, int playbackState);

            void OnError(Java.Lang.Exception e);

            void OnVideoSizeChanged(int width, int height, int unappliedRotationDegrees, float pixelWidthHeightRatio);
        }

        public const int RendererCount = 2;
        public const int TypeVideo = 0;
        public const int TypeAudio = 1;

        private readonly IRendererBuilder rendererBuilder;
        private readonly IExoPlayer player;
        private readonly List<IListener> listeners = new List<IListener>();

        public VideoPlayer(IRendererBuilder rendererBuilder)
        {
            this.rendererBuilder = rendererBuilder;
            player = ExoPlayerFactory.NewInstance(RendererCount);
            player.AddListener(this);
            PlayerControl = new PlayerControl(player);
        }

        public PlayerControl PlayerControl { get; }

        public Surface Surface { get; set; }

        /// <summary>
        /// Set while the app is in the background; kept across a rebuild of the player.
        /// </summary>
        public bool Backgrounded { get; set; }

        public bool PlayWhenReady
        {
            get { return player.PlayWhenReady; }
            set { player.PlayWhenReady = value; }
        }

        public long CurrentPosition => player.CurrentPosition;

        public long Duration => player.Duration;

        public void AddListener(IListener listener)
        {
            listeners.Add(listener);
        }

        public void Prepare()
        {
            rendererBuilder.Cancel();
            rendererBuilder.BuildRenderers(this);
        }

        /// <summary>
        /// Called by the renderer builder with a renderer for each track type (null where the media has
        /// none).
        /// </summary>
        public void OnRenderers(TrackRenderer[] renderers)
        {
            player.Prepare(renderers);
        }

        public void SeekTo(long positionMs)
        {
            player.SeekTo(positionMs);
        }

        public void Release()
        {
            rendererBuilder.Cancel();
            Surface = null;
            player.Release();
        }

        public void OnPlayerStateChanged(bool playWhenReady, int playbackState)
        {
            foreach (IListener listener in listeners.ToArray())
            {
                listener.OnStateChanged(playWhenReady, playbackState);
            }
        }

        public void OnPlayerError(ExoPlaybackException error)
        {
            foreach (IListener listener in listeners.ToArray())
            {
                listener.OnError(error);
            }
        }
    }
}
