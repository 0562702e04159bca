/*
 * Inputs for determining sub-table codes: the coverage, its parent coverage, the product family
 * and an optional children-count code.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class DeterminerCodeSousTableRequete
    {
        public IPACoverageEx Protection { get; set; }

        public IPACoverageEx ProtectionParent { get; set; }

        public PolicyProductType Famille { get; set; }

        public int? CodeNbreEnfants { get; set; }
    }
}
