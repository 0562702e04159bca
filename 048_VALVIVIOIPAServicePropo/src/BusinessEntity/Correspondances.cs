/*
 * Plain data holder pairing an assureId with a partyId, plus the two boolean flags
 * IndicateurAssure and IndicateurEnfant; it has no logic of its own.
 */
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Propo.BusinessEntity
{
    public class Correspondances : Interface.BusinessEntity.ICorrespondances
    {
        public string assureId { get; set; }
        public string partyId { get; set; }
        public bool IndicateurAssure { get; set; }
        public bool IndicateurEnfant { get; set; }
    }
}
