/*
 * Static cover-flow settings. CoverFlowTransformer copies them in its constructor, so they must be
 * set before the transformer is built; later changes don't reach transformers that already exist.
 */
namespace EvriNia.Droid
{
    public static class CoverFlowPager
    {
        public static int visibleIndex { get; set; }
        public static int listSpacing { get; set; }
        public static int selectedSpacing { get; set; }
        public static float rotateFactor { get; set; }
        public static float rotateLimit { get; set; }
        public static float alphaFactor { get; set; }
        public static float scaleFactor { get; set; }
        public static float gravityFactor { get; set; }
        public static float listRadius { get; set; }
    }
}
