using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent
{
    public interface IOptionRapport
    {
        /// <summary>
        /// Permet d'obtenir les options de rapport selon le rapport choisi. 
        /// </summary>
        /// <param name="rapportEF">Le rapport et ses options de rapport.</param>
        /// <returns>La liste des options de rapport d'un rapport.</returns>
        System.Collections.Generic.IEnumerable<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.IOptionRapport> ObtenirOptionsRapport(Report rapportEF);

        /// <summary>
        /// Permet d'ajouter les options de rapport qui n'ont pas été ajoutés par un utilisateur.
        /// </summary>
        /// <param name="rapportEF">Le rapport sélectionné.</param>
        /// <param name="AgentEF">L'agent qui sélectionne le rapport.</param>
        /// <param name="contexteBD">Le contexte de la base de données.</param>
        Task AjouterOptionsRapportManquantes(Report rapportEF, Agent AgentEF, IIPAFendeVanDbContext contexteBD);

        /// <summary>
        /// Supprime les options de rapport relié à la plateforme.
        /// </summary>
        /// <param name="rapportEF">Le rapport sélectionné.</param>
        /// <param name="contexteBD">Le contexte de la base de données.</param>
        Task RetirerOptionsRapportPlateforme(Report rapportEF, IIPAFendeVanDbContext contexteBD);

        /// <summary>
        /// The rules below adjust one report option; some need the policy, others only the option.
        /// </summary>
        void AppliquerRegleReseau(ReportReportOption reportOption);

        void AppliquerRegleMaladieGrave(int policeId, ReportReportOption reportOption);

        void AppliquerRegleProjectionGlobale(int policeId, ReportReportOption reportOption);

        void AppliquerRegleProjectionParProtection(ReportReportOption reportOption);

        void AppliquerRegleDonneesFiscales(ReportReportOption reportOption);
    }
}
