/*
 * Carries one exported illustration record: identifier, correlation id, platform and payment
 * frequency codes, establishment date, total premium amount and a summary view string.
 */
using System;

using VALVIVIO.IPA.Service.ProPo.Interface.BusinessEntity.Export;

namespace VALVIVIO.IPA.Service.Propo.BusinessEntity.Export
{
    public class Illustration : IIllustration
    {
        public int IdDSign_I { get; set; }
        public string IdCorrelationParcours { get; set; }
        public string CodePlateformeProduit { get; set; }
        public string CodeFrequencePaiement { get; set; }
        public DateTime DateEtablissement { get; set; }
        public double MontantPrimeTotale { get; set; }
        public string VueSommaire { get; set; }
    }
}
