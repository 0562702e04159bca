using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Utilitaire.Interface.Assembleur
{
    /// <summary>
    /// Interface d'assembleur pour les éléments de l'illustration.
    /// </summary>
    public interface IUtilitaireIllustration
    {
        /// <summary>Assemble une requête d'obtenir EstObsolete pour l'illustration.</summary>
        /// <param name="policyBD">Police à assembler.</param>
        /// <returns>Informations assemblées.</returns>
        IObtenirEstObsoleteReponse AssemblerObtenirEstObsolete(IPAPolicyEx policyBD);

        /// <summary>Assemble une requête d'obtenir EstObsolete de la plateforme pour l'illustration.</summary>
        /// <param name="policyBD">Police à assembler.</param>
        /// <returns>Informations assemblées.</returns>
        IObtenirEstObsoleteReponse AssemblerObtenirPlateformeEstObsolete(IPAPolicyEx policyBD);
    }
}
