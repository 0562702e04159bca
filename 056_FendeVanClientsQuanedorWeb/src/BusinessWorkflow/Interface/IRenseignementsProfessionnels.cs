/*
 * Workflow contract for the RenseignementsProfessionnels modal. It builds the modal view model for
 * a policy, product family and platform, and saves the answers, replying with a JsonResult.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Models;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface
{
    public interface IRenseignementsProfessionnels
    {
        Task<RenseignementsProfessionnelsModaleViewModel> ObtenirViewModel(int policeId, PolicyProductType famille, string plateforme);
        /// <summary>
        /// Most answers are nullable and may be passed as null, while situation,
        /// indicateurMajRentes and famille must always be given. Note that famille is an int here
        /// but a PolicyProductType in ObtenirViewModel.
        /// </summary>
        Task<JsonResult> Sauvegarder(int policeId, int? professionId, string classeId, bool? estParental, int? choixHeureSemaine, string ClasseReleveId, int situation, int? revenu, bool? majoration, int? choixTravailDomicile, bool? recoitClientele, bool? regroupeContrat, bool? couvertAssuranceEmploi, bool? couvertRegimeIndemnisation, bool indicateurMajRentes, int famille, int? admissibiliteEssentiel);
    }
}
