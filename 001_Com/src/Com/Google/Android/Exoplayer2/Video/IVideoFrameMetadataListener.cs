using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Video {
	
	/// <summary>
	/// <para>Listener of video size changes.</para>
	/// </summary><java-name>
	/// com/google/android/exoplayer2/video/VideoListener
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/video/VideoListener", "", "Com.Google.Android.Exoplayer2.Video.IVideoListenerInvoker")]
	public interface IVideoListener : IJavaObject, IDisposable {
		
		/// <summary>
		/// <para>Called when a frame is rendered for the first time since setting the surface, and when a frame is rendered for the first time since the renderer was reset.</para>
		/// </summary>
		/// <java-name>
		/// onRenderedFirstFrame
		/// </java-name>
		[global::Android.Runtime.Register ("onRenderedFirstFrame", "()V", "GetOnRenderedFirstFrameHandler:Com.Google.Android.Exoplayer2.Video.IVideoListenerInvoker, SecurePlayerLib")]
		void OnRenderedFirstFrame ();

		/// <summary>
		/// <para>Called each time there's a change in the size of the video being rendered.</para>
		/// </summary>
		/// <java-name>
		/// onVideoSizeChanged
		/// </java-name>
		[global::Android.Runtime.Register ("onVideoSizeChanged", "(IIIF)V", "GetOnVideoSizeChanged_IIIFHandler:Com.Google.Android.Exoplayer2.Video.IVideoListenerInvoker, SecurePlayerLib")]
		void OnVideoSizeChanged (int p0, int p1, int p2, float p3);
	}
	
	/// <summary>
	/// <para>Listener for video renderer events.</para>
	/// </summary><java-name>
	/// com/google/android/exoplayer2/video/VideoRendererEventListener
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/video/VideoRendererEventListener", "", "Com.Google.Android.Exoplayer2.Video.IVideoRendererEventListenerInvoker")]
	public interface IVideoRendererEventListener : IJavaObject, IDisposable {
		
		/// <summary>
		/// <para>Called to report the number of frames dropped by the renderer. Dropped frames are reported whenever the renderer is stopped having dropped frames, and optionally, whenever the count reaches a specified threshold whilst the renderer is started. The count is reset once the renderer is disabled.</para>
		/// </summary>
		/// <java-name>
		/// onDroppedFrames
		/// </java-name>
		[global::Android.Runtime.Register ("onDroppedFrames", "(IJ)V", "GetOnDroppedFrames_IJHandler:Com.Google.Android.Exoplayer2.Video.IVideoRendererEventListenerInvoker, SecurePlayerLib")]
		void OnDroppedFrames (int p0, long p1);

		/// <summary>
		/// <para>Called when the first frame is rendered.</para>
		/// </summary>
		/// <java-name>
		/// onRenderedFirstFrame
		/// </java-name>
		[global::Android.Runtime.Register ("onRenderedFirstFrame", "(Landroid/view/Surface;)V", "GetOnRenderedFirstFrame_Landroid_view_Surface_Handler:Com.Google.Android.Exoplayer2.Video.IVideoRendererEventListenerInvoker, SecurePlayerLib")]
		void OnRenderedFirstFrame (global::Android.Views.Surface p0);

		/// <summary>
		/// <para>Called when a decoder is created.</para>
		/// </summary>
		/// <java-name>
		/// onVideoDecoderInitialized
		/// </java-name>
		[global::Android.Runtime.Register ("onVideoDecoderInitialized", "(Ljava/lang/String;JJ)V", "GetOnVideoDecoderInitialized_Ljava_lang_String_JJHandler:Com.Google.Android.Exoplayer2.Video.IVideoRendererEventListenerInvoker, SecurePlayerLib")]
		void OnVideoDecoderInitialized (string p0, long p1, long p2);

		/// <summary>
		/// <para>Called when the renderer is disabled.</para>
		/// </summary>
		/// <java-name>
		/// onVideoDisabled
		/// </java-name>
		[global::Android.Runtime.Register ("onVideoDisabled", "(Lcom/google/android/exoplayer2/decoder/DecoderCounters;)V", "GetOnVideoDisabled_Lcom_google_android_exoplayer2_decoder_DecoderCounters_Handler:Com.Google.Android.Exoplayer2.Video.IVideoRendererEventListenerInvoker, SecurePlayerLib")]
		void OnVideoDisabled (Com.Google.Android.Exoplayer2.Decoder.DecoderCounters p0);

		/// <summary>
		/// <para>Called when the renderer is enabled.</para>
		/// </summary>
		/// <java-name>
		/// onVideoEnabled
		/// </java-name>
		[global::Android.Runtime.Register ("onVideoEnabled", "(Lcom/google/android/exoplayer2/decoder/DecoderCounters;)V", "GetOnVideoEnabled_Lcom_google_android_exoplayer2_decoder_DecoderCounters_Handler:Com.Google.Android.Exoplayer2.Video.IVideoRendererEventListenerInvoker, SecurePlayerLib")]
		void OnVideoEnabled (Com.Google.Android.Exoplayer2.Decoder.DecoderCounters p0);

		/// <summary>
		/// <para>Called when input format changes.</para>
		/// </summary>
		/// <java-name>
		/// onVideoInputFormatChanged
		/// </java-name>
		[global::Android.Runtime.Register ("onVideoInputFormatChanged", "(Lcom/google/android/exoplayer2/Format;)V", "GetOnVideoInputFormatChanged_Lcom_google_android_exoplayer2_Format_Handler:Com.Google.Android.Exoplayer2.Video.IVideoRendererEventListenerInvoker, SecurePlayerLib")]
		void OnVideoInputFormatChanged (Format p0);

		/// <summary>
		/// <para>Called each time there's a change in the size of the video being rendered.</para>
		/// </summary>
		/// <java-name>
		/// onVideoSizeChanged
		/// </java-name>
		[global::Android.Runtime.Register ("onVideoSizeChanged", "(IIIF)V", "GetOnVideoSizeChanged_IIIFHandler:Com.Google.Android.Exoplayer2.Video.IVideoRendererEventListenerInvoker, SecurePlayerLib")]
		void OnVideoSizeChanged (int p0, int p1, int p2, float p3);
	}
	
}
