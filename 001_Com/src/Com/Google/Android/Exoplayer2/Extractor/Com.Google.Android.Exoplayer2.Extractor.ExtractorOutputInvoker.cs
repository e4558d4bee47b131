/*
 * Binds a Java output sink for extractors. Track returns an ITrackOutput and SeekMap accepts an
 * ISeekMap, which links this interface to the two declared alongside it.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Extractor {
  [global::Android.Runtime.Register ("com/google/android/exoplayer2/extractor/ExtractorOutput", "", "Com.Google.Android.Exoplayer2.Extractor.IExtractorOutputInvoker")]
  public interface IExtractorOutput : IJavaObject, IDisposable {

    [global::Android.Runtime.Register ("endTracks", "()V", "GetEndTracksHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorOutputInvoker, SecurePlayerLib")]
    void EndTracks ();

    /// <summary>
    /// The C# method keeps the Java name seekMap, so it has the same name as the ISeekMap type it
    /// takes.
    /// </summary>
    [global::Android.Runtime.Register ("seekMap", "(Lcom/google/android/exoplayer2/extractor/SeekMap;)V", "GetSeekMap_Lcom_google_android_exoplayer2_extractor_SeekMap_Handler:Com.Google.Android.Exoplayer2.Extractor.IExtractorOutputInvoker, SecurePlayerLib")]
    void SeekMap (ISeekMap p0);

    /// <summary>
    /// "(II)L.../TrackOutput;" takes two ints and returns a track-output wrapper.
    /// </summary>
    [global::Android.Runtime.Register ("track", "(II)Lcom/google/android/exoplayer2/extractor/TrackOutput;", "GetTrack_IIHandler:Com.Google.Android.Exoplayer2.Extractor.IExtractorOutputInvoker, SecurePlayerLib")]
    ITrackOutput Track (int p0, int p1);

  }
}
