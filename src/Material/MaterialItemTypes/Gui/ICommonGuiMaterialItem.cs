/*
 * Pairs a common material item with an OriginType whose values are New and FromRow.
 */
using Norrarel.Material.MaterialItemTypes;

namespace Norrarel.Material.MaterialItemTypes.Gui
{
    public interface ICommonGuiMaterialItem
    {
        //Properties 
        Norrarel.Material.MaterialItemTypes.ICommonMaterialItem MaterialItem { get; set; }
        Norrarel.Material.MaterialItemTypes.Gui.OriginType OriginType { get; set; }
    }

    public enum OriginType
    {
        New,
        FromRow

    }
}
