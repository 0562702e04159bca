using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity.Requete;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Converts in both directions for occupation data: a service reply becomes the screen model,
    /// and screen input becomes a service request.
    /// </summary>
    public interface IAssembleurRenseignementsProfessionnels
    {
        /// <summary>
        /// Assembleur JSON server to client
        /// </summary>
        /// <param name="reponseObtenirRenseignementsProfessionnels"> La réponse sérialisée du service</param>
        /// <returns>RenseignementsProfessionnels</returns>
        RenseignementsProfessionnelsViewModel AssemblerRenseignementsProfessionnels(ReponseObtenirRenseignementsProfessionnels reponseObtenirRenseignementsProfessionnels);

        /// <summary>
        /// Assemblers the renseignements professionnels requete.
        /// </summary>
        /// <param name="policeId">The police pol numero.</param>
        /// <param name="professionId">The profession identifier.</param>
        /// <param name="classeId">The classe identifier.</param>
        /// <param name="estParental">The parental.</param>
        /// <param name="choixHeureSemaine">The heure semaine indicateur.</param>
        /// <param name="classeReleveId">The classe releve identifier.</param>
        /// <param name="situation">The situation identifier.</param>
        /// <param name="revenu">The revenu.</param>
        /// <param name="majoration">The majoration.</param>
        /// <param name="choixTravailDomicile">The choix travail domicile identifier.</param>
        /// <param name="recoitClientele">The recoit clientele.</param>
        /// <param name="regroupeContrat">The regroupe contrat.</param>
        /// <param name="couvertAssuranceEmploi">Les couvert assurance emploi.</param>
        /// <param name="couvertRegimeIndemnisation">Les couvert regime indemnisation.</param>
        /// <param name="indicateurMajRentes">if set to <c>true</c> [indicateur maj rentes].</param>
        /// <param name="famille">Famille</param>
        /// <param name="admissibiliteEssentiel">L'admissibilite essentiel</param>
        /// <returns></returns>
        RenseignementsProfessionnelsRequete AssemblerRenseignementsProfessionnelsRequete(int policeId,
                                                                                                int? professionId,
                                                                                                string classeId,
                                                                                                bool? estParental,
                                                                                                int? choixHeureSemaine,
                                                                                                string classeReleveId,
                                                                                                int situation,
                                                                                                int? revenu,
                                                                                                bool? majoration,
                                                                                                int? choixTravailDomicile,
                                                                                                bool? recoitClientele,
                                                                                                bool? regroupeContrat,
                                                                                                bool? couvertAssuranceEmploi,
                                                                                                bool? couvertRegimeIndemnisation,
                                                                                                bool indicateurMajRentes,
                                                                                                int famille,
                                                                                                int? admissibiliteEssentiel);
    }
}
