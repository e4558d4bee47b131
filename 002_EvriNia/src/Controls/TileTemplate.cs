/*
 * Enumerates three tile template values, Tile01 to Tile03, whose underlying values are 0, 1 and 2.
 */
using FFImageLoading.Work;
using EvriNia.ViewModels;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    public enum TileTemplate
    {
        Tile01,
        Tile02,
        Tile03
    }
}
