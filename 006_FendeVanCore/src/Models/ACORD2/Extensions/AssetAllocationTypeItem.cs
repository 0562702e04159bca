using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Class <see cref="AssetAllocationTypeItem"/> representing class <see cref="AttributeValueItem"/>.
    /// List <see cref="AssetAllocationTypeItem"/> providing the choices of Asset Allocation Type.
    /// </summary>
    public class AssetAllocationTypeItem : AttributeValueItem
    {
    }
}
