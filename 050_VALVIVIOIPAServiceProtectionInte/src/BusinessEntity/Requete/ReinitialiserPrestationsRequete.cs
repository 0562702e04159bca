/*
 * Identifies the policy, insured, optional family and product code, as a plain int, of benefits to
 * reset.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ReinitialiserPrestationsRequete
    {
        public int PoliceId { get; set; }

        public int AssureId { get; set; }

        public PolicyProductType? FamilleId { get; set; }
		public int ProductCode { get; set; }
    }
}
