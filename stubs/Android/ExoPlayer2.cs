// Stand-in for the ExoPlayer 2 Android binding (Com.Google.Android.Exoplayer2.*): the library types that the
// SecurePlayerLib binding names but does not bind itself. Plain: the binding only passes their handles, so
// they have no members. A type marked "namespace" is there so that a file's `using` of its namespace resolves.
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2
{
    /// <summary>
    /// Every type here is empty, but the ExoPlayer classes they stand for carry fields and methods.
    /// Format, for one, holds its MIME type, codecs and picture size; none of this can be reached
    /// through this stub.
    /// </summary>
    public sealed class Format : Java.Lang.Object { }
    public class PlaybackParameters : Java.Lang.Object { }
    public class SeekParameters : Java.Lang.Object { }
    public abstract class Timeline : Java.Lang.Object { }
    public sealed class FormatHolder : Java.Lang.Object { }
    /// <summary>
    /// Unlike ExoPlayer's ExoPlaybackException, which records whether the failure came from a
    /// source, a renderer or elsewhere, this stub carries no type or cause of its own.
    /// </summary>
    public sealed class ExoPlaybackException : Java.Lang.Exception { }
    public sealed class ExoPlayerExoPlayerMessage : Java.Lang.Object { }

    public sealed class PlayerMessage : Java.Lang.Object
    {
        public interface ITarget : IJavaObject { }
    }

    public interface IRenderer : IJavaObject { }
    public interface IPlayerVideoComponent : IJavaObject { }
}

namespace Com.Google.Android.Exoplayer2.Audio
{
    public sealed class AudioAttributes : Java.Lang.Object { } // namespace
}

namespace Com.Google.Android.Exoplayer2.Decoder
{
    public sealed class DecoderCounters : Java.Lang.Object { }
    public class DecoderInputBuffer : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Drm
{
    public sealed class DrmInitData : Java.Lang.Object { }
    public class DrmSessionDrmSessionException : Java.Lang.Exception { }
}

namespace Com.Google.Android.Exoplayer2.Extractor
{
    public sealed class PositionHolder : Java.Lang.Object { }
    public sealed class SeekMapSeekPoints : Java.Lang.Object { }
    public sealed class TrackOutputCryptoData : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Extractor.Mp4
{
    public sealed class TrackEncryptionBox : Java.Lang.Object { }
}

// SecurePlayerLib binds the ts package's interfaces under `Extractor.TS`; the classes they name live there too.
namespace Com.Google.Android.Exoplayer2.Extractor.TS
{
    public sealed class TsPayloadReaderEsInfo : Java.Lang.Object { }
    public sealed class TsPayloadReaderTrackIdGenerator : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Mediacodec
{
    public sealed class MediaCodecInfo : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Metadata
{
    public sealed class Metadata : Java.Lang.Object { }
    public sealed class MetadataInputBuffer : Com.Google.Android.Exoplayer2.Decoder.DecoderInputBuffer { }
}

namespace Com.Google.Android.Exoplayer2.Metadata.Id3
{
    public abstract class Id3Frame : Java.Lang.Object { } // namespace
}

namespace Com.Google.Android.Exoplayer2.Source
{
    public sealed class TrackGroup : Java.Lang.Object { }
    public sealed class TrackGroupArray : Java.Lang.Object { }
    public sealed class MediaSourceMediaPeriodId : Java.Lang.Object { }
    public interface IMediaPeriod : IJavaObject { }
}

namespace Com.Google.Android.Exoplayer2.Source.Ads
{
    public sealed class AdPlaybackState : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Source.Chunk
{
    public abstract class Chunk : Java.Lang.Object { }
    public abstract class MediaChunk : Chunk { }
    public sealed class ChunkHolder : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Source.Dash
{
    public sealed class PlayerEmsgHandler : Java.Lang.Object
    {
        public sealed class PlayerTrackEmsgHandler : Java.Lang.Object { }
    }
}

namespace Com.Google.Android.Exoplayer2.Source.Dash.Manifest
{
    public class DashManifest : Java.Lang.Object { }
    public sealed class RangedUri : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Source.Hls.Playlist
{
    public abstract class HlsPlaylist : Java.Lang.Object { } // namespace
}

namespace Com.Google.Android.Exoplayer2.Source.Smoothstreaming.Manifest
{
    public class SsManifest : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Text
{
    public class Cue : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Text.Cea
{
    public sealed class Cea608Decoder : Java.Lang.Object { } // namespace
}

namespace Com.Google.Android.Exoplayer2.Trackselection
{
    public sealed class TrackSelectionArray : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Upstream
{
    public sealed class DataSpec : Java.Lang.Object { }
    public sealed class Allocation : Java.Lang.Object { }
    public sealed class HttpDataSourceRequestProperties : Java.Lang.Object { }
    public interface IDataSourceFactory : IJavaObject { }
}

namespace Com.Google.Android.Exoplayer2.Upstream.Cache
{
    public class CacheSpan : Java.Lang.Object { }
    public interface ICache : IJavaObject { }
}

namespace Com.Google.Android.Exoplayer2.Util
{
    public sealed class ParsableByteArray : Java.Lang.Object { }
    public sealed class TimestampAdjuster : Java.Lang.Object { }
    public sealed class Util : Java.Lang.Object { }
}
