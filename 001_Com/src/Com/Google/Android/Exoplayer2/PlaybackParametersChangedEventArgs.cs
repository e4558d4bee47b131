/*
 * Event data wrapping one PlaybackParameters reference, stored by the constructor and returned by
 * the read-only P0, which has no setter.
 */
using System;
using Com.Google.Android.Exoplayer2;

namespace Com.Google.Android.Exoplayer2
{
	public class PlaybackParametersChangedEventArgs : EventArgs
	{

		private PlaybackParameters p0;

		/// <summary>
		/// Stores the reference as given, with no null check.
		/// </summary>
		public PlaybackParametersChangedEventArgs(PlaybackParameters p0)
		{
			this.p0 = p0;
		}

		public PlaybackParameters P0
		{
			get
			{
				return p0;
			}
		}
	}
}
