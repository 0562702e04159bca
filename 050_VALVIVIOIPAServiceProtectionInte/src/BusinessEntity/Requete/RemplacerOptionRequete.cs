/*
 * Protection id and the product code of the option that replaces the current one.
 */
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class RemplacerOptionRequete
    {
        public int ProtectionId { get; set; }

        public CoverageProductCode CodeProduit { get; set; }
    }
}
