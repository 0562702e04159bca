/*
 * Builds the custom projection report view model for one policy and platform. It first fetches two
 * column sets from the projection service: the displayable column data for the platform, and the
 * columns already chosen for the policy. It then combines them with a CPP flag from the
 * illustration service and a per-platform column limit. The two column calls run one after the
 * other, and the CPP and limit lookups happen only after both have succeeded. The scenario sent
 * with the first call is 1 for one specific platform value and null for every other.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Requete.Interface;
using IServiceIllustration = VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IIllustration;
using IServiceProjection = VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessComponent.IProjection;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Repositories.Services;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using Microsoft.AspNet.SignalR.Hubs;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    /// <summary> Implementation de <see cref="IProjectionPersonnalisee"/> </summary>
    public class ProjectionPersonnalisee : IProjectionPersonnalisee
    {
        private readonly IServiceProjection _serviceProjection;
        private readonly IAssembleurProjectionPersonnalisee _assembleurProjectionPersonnalisee;
        private readonly IServiceIllustration _serviceIllustration;

        public ProjectionPersonnalisee(IServiceProjection serviceProjection,
                                       IAssembleurProjectionPersonnalisee assembleurProjectionPersonnalisee,
                                       IServiceIllustration serviceIllustration)
        {
            _serviceProjection = serviceProjection;
            _assembleurProjectionPersonnalisee = assembleurProjectionPersonnalisee;
            _serviceIllustration = serviceIllustration;
        }

        /// <summary> Methode publique qui obtient le ViewModel pour la plateforme et la police </summary>
        public async Task<RapportProjectionPersonnaliseeViewModel> ObtenirViewModel(int policeId, int plateforme)
        {
            // Both projection responses are checked for EstSucces before their Donnees is used.
            ReponseService<ObtenirColonnesDonneesProjectionReponse> retourObtenirColonnesProjection =
                await _serviceProjection.ObtenirColonnesDonneesProjection(
                    new ObtenirColonnesDonneesProjectionRequete
                    {
                        PoliceId = policeId,
                        Plateforme = plateforme,
                        Scenario = plateforme.ToString() == "1037400003" ? (int?)1 : null,
                        DoitAppliquerReglesAffichages = true
                    }
);

            // Asks for the columns already selected for the policy; unlike the first call it
            // carries only the policy id, so the platform plays no part in it.
            ReponseService<ObtenirColonnesProjectionReponse> retourObtenirColonnesProjectionChoisies =
                await _serviceProjection.ObtenirColonnesProjection(
                    new ObtenirColonnesProjectionRequete
                    {
                        PoliceId = policeId
                    }
);

            if (!retourObtenirColonnesProjection.EstSucces || !retourObtenirColonnesProjectionChoisies.EstSucces)
            {
                // Neither response's messages are included, and the same text is thrown whichever
                // of the two calls failed.
                throw new InvalidOperationException("Les colonnes de projection n'ont pu etre obtenues.");
            }

            bool estCPP = await _serviceIllustration.EstCPP(policeId);
            // Unlike the other calls this lookup is synchronous; its result is passed straight to
            // the assembler, which decides how the limit is applied.
            int limite = _serviceProjection.ObtenirLimiteColonnesPourPlateforme(plateforme);
            // Only the Donnees of the two checked responses reach the assembler, together with the
            // limit, the platform and the CPP flag.
            RapportProjectionPersonnaliseeViewModel viewModel = _assembleurProjectionPersonnalisee.AssemblerViewModel(
                retourObtenirColonnesProjection.Donnees,
                retourObtenirColonnesProjectionChoisies.Donnees,
                limite,
                plateforme,
                estCPP);

            return viewModel;
        }
    }
}
