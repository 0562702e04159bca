using VALVIVIO.IPA.Service.ProPo.Interface.BusinessEntity.Export;

namespace VALVIVIO.IPA.Service.ProPo.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Retour de l'export des données de l'illustration.
    /// </summary>
    public interface IRetourExportIllustration
    {
        int CodeRetour { get; set; }

        string IdCorrelationParcours { get; set; }

        IIllustration Illustration { get; set; }
    }
}
