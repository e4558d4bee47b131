/*
 * Event data holding a single int, fixed by the constructor and exposed read-only through P0.
 */
using System;
using Com.Google.Android.Exoplayer2;

namespace Com.Google.Android.Exoplayer2
{
	public class PositionDiscontinuityEventArgs : EventArgs
	{

		private int p0;

		/// <summary>
		/// Any int is accepted, since no range is checked.
		/// </summary>
		public PositionDiscontinuityEventArgs(int p0)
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
