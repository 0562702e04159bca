/*
 * Declares the workflow-level IConcept contract, which wraps every result in ReponseService; the
 * create calls are asynchronous, while the listing, existence and download calls are synchronous.
 */
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessWorkflow
{
    public interface IConcept
    {
        ReponseService<IObtenirConceptEtTractReponse> ObtenirConceptEtTract(IObtenirConceptEtTractRequete requete);
        /// <summary>
        /// Returns ids in a CreerIllustrationTemporaireReponse, whereas the component version
        /// returns an IPAPolicyEx.
        /// </summary>
        Task<ReponseService<CreerIllustrationTemporaireReponse>> CreerIllustrationTemporaire(CreerIllustrationTemporaireRequete requete);
        Task<ReponseService<CreerConceptEtTractReponse>> CreerConceptEtTract(CreerConceptEtTractRequete requete);
        /// <summary>
        /// The response's ListeMessages is never null on construction, since its constructor
        /// creates an empty list.
        /// </summary>
        Task<ReponseService<CreerXmlConceptEtTractReponse>> CreerXmlConceptEtTract(CreerXmlConceptEtTractRequete requete);
        /// <summary>
        /// The Guid-typed GuidCourant input comes back as the string GuidFichierXml.
        /// </summary>
        Task<ReponseService<CreerXmlComparaisonReponse>> CreerXmlComparaison(CreerXmlComparaisonRequete requete);
        ReponseService<CreerFichierConceptEtTractReponse> TelechargerFichierConceptEtTract(CreerFichierConceptEtTractRequete requete);
        ReponseService<TelechargerFichierComparaisonReponse> TelechargerFichierComparaison(TelechargerFichierComparaisonRequete requete);
        ReponseService<bool> FichierComparaisonExiste(FichierComparaisonExisteRequete requete);
        ReponseService<TelechargerFichierXmlConceptEtTractReponse> TelechargerXmlFichierConcept(TelechargerFichierXmlConceptRequete requete);
    }
}
