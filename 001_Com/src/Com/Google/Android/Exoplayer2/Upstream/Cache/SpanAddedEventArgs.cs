/*
 * Carries an ICache and a CacheSpan as the payload of a span-added event; the constructor stores
 * both once, and the getters return them unchanged.
 */
namespace Com.Google.Android.Exoplayer2.Upstream.Cache
{
    public class SpanAddedEventArgs : System.EventArgs
    {

        private readonly Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0;


        private readonly Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p1;


        /// <summary>
        /// No null checks are made, so a null argument is stored and later returned as null by its
        /// getter.
        /// </summary>
        public SpanAddedEventArgs(Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0, Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p1)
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
