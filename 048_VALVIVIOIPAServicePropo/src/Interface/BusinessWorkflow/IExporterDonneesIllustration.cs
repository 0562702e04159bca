using VALVIVIO.IPA.Service.ProPo.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow
{
    /// <summary>
    /// Exporte les données de l'illustration vers le service d'illustration.
    /// </summary>
    public interface IExporterDonneesIllustration
    {
        IRetourExportIllustration EnvoyerDonneesMSIllustration(int policyId, string sommaireViewModelJson);
    }
}
