/*
 * An FFImageLoading cached image subclass that adds no behaviour of its own.
 */
using FFImageLoading.Forms;

namespace EvriNia.Controls
{
    public class SearchTile : CachedImage
    {
        public SearchTile()
        {
        }
    }
}
