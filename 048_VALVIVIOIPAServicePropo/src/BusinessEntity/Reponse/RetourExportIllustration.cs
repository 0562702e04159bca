/*
 * Wraps the result of an illustration export: a numeric return code, the correlation id, and the
 * exported IIllustration, which stays null unless assigned.
 */
using VALVIVIO.IPA.Service.ProPo.Interface.BusinessEntity.Export;
using VALVIVIO.IPA.Service.ProPo.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Propo.BusinessEntity.Reponse
{
    public class RetourExportIllustration : IRetourExportIllustration
    {
        public int CodeRetour { get; set; }
        public string IdCorrelationParcours { get; set; }
        public IIllustration Illustration { get; set; }
    }
}
