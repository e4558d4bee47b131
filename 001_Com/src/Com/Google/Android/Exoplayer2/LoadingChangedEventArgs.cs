/*
 * Event data holding one bool, fixed at construction and exposed only through the read-only P0.
 */
using System;
using Com.Google.Android.Exoplayer2;

namespace Com.Google.Android.Exoplayer2
{
	public class LoadingChangedEventArgs : EventArgs
	{

		private bool p0;

		public LoadingChangedEventArgs(bool p0)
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
