/*
 * Carries an ICache and two CacheSpan values as the payload of a span-touched event; the
 * constructor fixes all three, and each getter returns its matching argument.
 */
namespace Com.Google.Android.Exoplayer2.Upstream.Cache
{
    public class SpanTouchedEventArgs : System.EventArgs
    {

        private readonly Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0;


        private readonly Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p1;


        private readonly Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p2;


        /// <summary>
        /// The two spans are kept in the order passed, so swapping the second and third arguments
        /// swaps what P1 and P2 return; no null checks are made.
        /// </summary>
        public SpanTouchedEventArgs(Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0, Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p1, Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p2)
        {
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
        }

        public Com.Google.Android.Exoplayer2.Upstream.Cache.ICache P0
        {
            get
            {
                return p0;
            }
        }

        public Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan P1
        {
            get
            {
                return p1;
            }
        }

        /// <summary>
        /// Returns the third constructor argument, which is independent of P1 even when the same
        /// span object is passed for both.
        /// </summary>
        public Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan P2
        {
            get
            {
                return p2;
            }
        }
    }
}
