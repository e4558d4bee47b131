/*
 * Event data carrying one ExoPlaybackException, kept from construction and readable only through
 * P0, so handlers cannot replace it.
 */
using System;
using Com.Google.Android.Exoplayer2;

namespace Com.Google.Android.Exoplayer2
{
	public class PlayerErrorEventArgs : System.EventArgs
	{

		private ExoPlaybackException p0;

		/// <summary>
		/// A null argument is stored as-is, and P0 then returns null.
		/// </summary>
		public PlayerErrorEventArgs(ExoPlaybackException p0)
		{
			this.p0 = p0;
		}

		public ExoPlaybackException P0
		{
			get
			{
				return p0;
			}
		}
	}
}
