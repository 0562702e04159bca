/*
 * Policy id and product code that select the premium structure to change.
 */
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ModifierStructurePrimeRequete
    {
        public int PoliceId { get; set; }

        public CoverageProductCode ProductCode { get; set; }
    }
}
