/*
 * Event data holding one int, set once at construction and returned by the read-only P0, with no
 * range check on the value.
 */
using System;
using Com.Google.Android.Exoplayer2;

namespace Com.Google.Android.Exoplayer2
{
	public class RepeatModeChangedEventArgs : System.EventArgs
	{

		private int p0;

		public RepeatModeChangedEventArgs(int p0)
		{
			this.p0 = p0;
		}

		public int P0
		{
			get
			{
				return p0;
			}
		}
	}
}
