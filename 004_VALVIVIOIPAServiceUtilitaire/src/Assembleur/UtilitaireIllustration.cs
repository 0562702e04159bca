using VALVIVIO.IPA.Service.Utilitaire.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Utilitaire.Interface.Assembleur;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Utilitaire.Assembleur
{
    /// <summary>
    /// Classe d'assembleur pour les éléments de l'illustration.
    /// </summary>
    public class UtilitaireIllustration : IUtilitaireIllustration
    {

        /// <summary>Assemble une requête d'obtenir EstObsolete pour l'illustration.</summary>
        /// <param name="policyBD">Police à assembler.</param>
        /// <returns>Informations assemblées.</returns>
        public IObtenirEstObsoleteReponse AssemblerObtenirEstObsolete(IPAPolicyEx policyBD)
        {
            // The policy's own obsolete flag is copied. policyBD must not be null, which the
            // caller guarantees by throwing first.
            var assembleur = new ObtenirEstObsoleteReponse
                             {
                                 EstObsolete = policyBD.EstObsolete
                             };

            return assembleur;
        }

        /// <summary>Assemble une requête d'obtenir EstObsolete pour l'illustration.</summary>
        /// <param name="policyBD">Police à assembler.</param>
        /// <returns>Informations assemblées.</returns>
        public IObtenirEstObsoleteReponse AssemblerObtenirPlateformeEstObsolete(IPAPolicyEx policyBD)
        {
            // This returns the same response type as the policy flag but fills it from
            // EstPlateformeObsolete. Callers can tell the two answers apart only by which method
            // they called.
            var assembleur = new ObtenirEstObsoleteReponse
                             {
                                 EstObsolete = policyBD.EstPlateformeObsolete
                             };

            return assembleur;
        }
    }
}
