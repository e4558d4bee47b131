/*
 * Event data holding one bool, assigned only in the constructor and read through P0, so it stays
 * fixed after creation.
 */
using System;
using Com.Google.Android.Exoplayer2;

namespace Com.Google.Android.Exoplayer2
{
	public class ShuffleModeEnabledChangedEventArgs : System.EventArgs
	{

		private bool p0;

		public ShuffleModeEnabledChangedEventArgs(bool p0)
		{
			this.p0 = p0;
		}

		public bool P0
		{
			get
			{
				return p0;
			}
		}
	}
}
