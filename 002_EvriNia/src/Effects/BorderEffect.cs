/*
 * Routing effect that holds border radius, color and X/Y offset values for a platform-specific
 * effect to read.
 */
using Xamarin.Forms;

namespace EvriNia.Effects
{
    public class BorderEffect : RoutingEffect
    {
        public float Radius { set; get; }
        public Color Color { set; get; }
        public float DistanceX { set; get; }
        public float DistanceY { set; get; }

        /// <summary>
        /// The id must match a platform effect's registered group and name, or nothing is attached.
        /// </summary>
        public BorderEffect()
            : base("EvriNia.BorderShadowEffect")
        {
        }
    }
}
