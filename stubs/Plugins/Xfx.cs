// Stand-in for Xfx.Controls' XfxEntry (not served): the floating-label entry, an Entry whose label
// drawing is the platform renderer's part.
using Xamarin.Forms;

namespace Xfx
{
    public class XfxEntry : Entry
    {
    }
}
