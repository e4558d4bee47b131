/*
 * Event data pairing a TrackGroupArray with a TrackSelectionArray, both set together by the
 * constructor and read back separately through P0 and P1.
 */
using System;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;

namespace Com.Google.Android.Exoplayer2
{
	public class TracksChangedEventArgs : EventArgs
	{

		private TrackGroupArray p0;
		private TrackSelectionArray p1;

		/// <summary>
		/// Neither argument is checked, so either property returns null if null was passed.
		/// </summary>
		public TracksChangedEventArgs(TrackGroupArray p0, TrackSelectionArray p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		public TrackGroupArray P0
		{
			get
			{
				return p0;
			}
		}

		public TrackSelectionArray P1
		{
			get
			{
				return p1;
			}
		}
	}
}
