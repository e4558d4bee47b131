using EvriNia.ViewModels.Common;
using Xamarin.Forms;

namespace EvriNia.Controls
{
    /// <summary>
    /// Next monster image for a tile layout, taken in turn from the layout's monster group.
    /// </summary>
    public static class ImageSourceSelector
    {
        public static string GetMonster(TileTemplate template)
        {
            switch (template)
            {
                case TileTemplate.Tile01:
                    return MonsterImageSelector.GetFirstMonsterTemplate();
                case TileTemplate.Tile02:
                    return MonsterImageSelector.GetSecondMonsterTemplate();
                default:
                    return MonsterImageSelector.GetThirdMonsterTemplate();
            }
        }
    }
}
