/*
 * Identifies the policy, insured and insured type for creating health care coverage.
 */
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class CreationSoinsSanteRequete
    {
        public int PoliceId { get; set; }
        public InsuredType TypeAssure { get; set; }
        public int AssureId { get; set; }
    }
}
