/*
 * Pairs a protection type with the minimum and maximum number of insured that go with it.
 */
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Produit.BusinessEntity
{
    public class TypeProtectionInfo : ITypeProtectionInfo
    {
        public CoverageLivesType TypeProtection { get; set; }
        public int NbreMinimumAssur { get; set; }
        public int NbreMaximumAssur { get; set; }
    }
}
