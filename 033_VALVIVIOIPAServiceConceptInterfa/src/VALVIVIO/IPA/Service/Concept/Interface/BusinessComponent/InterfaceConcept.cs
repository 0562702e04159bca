/*
 * Declares the business-component contracts: IConcept, whose members mostly wrap results in
 * ReponseService, and IGenerateurJetonXml, which produces a string token. Unlike the workflow
 * IConcept, this IConcept has no CreerConceptEtTract or XML-creation members, returns an
 * IPAPolicyEx from CreerIllustrationTemporaire, and adds AssignerPreneur.
 */
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessComponent
{
    public interface IConcept
    {
        ReponseService<IObtenirConceptEtTractReponse> ObtenirConceptEtTract(IObtenirConceptEtTractRequete requete);
        /// <summary>
        /// Yields the IPAPolicyEx model directly rather than wrapping it in ReponseService.
        /// </summary>
        Task<IPAPolicyEx> CreerIllustrationTemporaire(CreerIllustrationTemporaireRequete requete);
        /// <summary>
        /// Takes only a portfolio id and returns nothing beyond task completion.
        /// </summary>
        Task AssignerPreneur(int portfolioId);
        ReponseService<CreerFichierConceptEtTractReponse> TelechargerFichierConceptEtTract(CreerFichierConceptEtTractRequete requete);
        ReponseService<TelechargerFichierXmlConceptEtTractReponse> TelechargerXmlFichierConceptEtTract(TelechargerFichierXmlConceptRequete requete);
        ReponseService<TelechargerFichierComparaisonReponse> TelechargerFichierComparaison(TelechargerFichierComparaisonRequete requete);
        ReponseService<bool> FichierComparaisonExiste(FichierComparaisonExisteRequete requete);
    }

    /// <summary>
    /// Interface pour le générateur de jetons pour les fichiers xml
    /// </summary>
    public interface IGenerateurJetonXml
    {
        /// <summary>
        /// Génère un jeton pour le nom de fichier xml
        /// </summary>
        string GenererJetonXml();
    }
}
