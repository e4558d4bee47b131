/*
 * Carries an ICache and a CacheSpan as the payload of a span-removed event; both are fixed at
 * construction and read back through the two getters.
 */
namespace Com.Google.Android.Exoplayer2.Upstream.Cache
{
    public class SpanRemovedEventArgs : System.EventArgs
    {

        private readonly Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0;


        private readonly Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p1;


        /// <summary>
        /// Arguments are stored as given, nulls included; the readonly fields keep handlers from
        /// reassigning them.
        /// </summary>
        public SpanRemovedEventArgs(Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0, Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p1)
        {
            this.p0 = p0;
            this.p1 = p1;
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
    }
}
