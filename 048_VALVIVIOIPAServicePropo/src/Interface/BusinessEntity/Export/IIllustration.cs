using System;

namespace VALVIVIO.IPA.Service.ProPo.Interface.BusinessEntity.Export
{
    /// <summary>
    /// Données de l'illustration exportées.
    /// </summary>
    public interface IIllustration
    {
        int IdDSign_I { get; set; }

        string IdCorrelationParcours { get; set; }

        string CodePlateformeProduit { get; set; }

        string CodeFrequencePaiement { get; set; }

        DateTime DateEtablissement { get; set; }

        double MontantPrimeTotale { get; set; }

        string VueSommaire { get; set; }
    }
}
