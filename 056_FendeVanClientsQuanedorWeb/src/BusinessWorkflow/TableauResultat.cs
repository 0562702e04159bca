/*
 * Gathers what the results-table tab needs for one policy and hands it to an assembler that builds
 * the view model. It reads the abbreviated-payment flag and the policy's platform. It then
 * requests projection columns, with data and display rules, for a scenario that is either given or
 * derived from those two values. It also awaits a CPP check for the policy. The calls run one
 * after another, and each remote response's Donnees is used directly.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.ProPo.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.Service;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using IIllustration = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public class TableauResultat : ITableauResultat
    {
        private readonly IProjection _serviceProjection;
        private readonly IParticipation _serviceParticipation;
        private readonly IIllustration _serviceIllustration;
        private readonly IAssembleurTableauResultat _assembleurTableauResultat;
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IIllustration _serviceIllustrationBC;

        public TableauResultat(IProjection serviceProjection,
            IParticipation serviceParticipation,
            IIllustration serviceIllustration, 
            IAssembleurTableauResultat assembleurTableauResultat,
            VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IIllustration serviceIllustrationBC)
        {
            _serviceProjection = serviceProjection;
            _serviceParticipation = serviceParticipation;
            _serviceIllustration = serviceIllustration;
            _assembleurTableauResultat = assembleurTableauResultat;
            _serviceIllustrationBC = serviceIllustrationBC;
        }
        /// <summary>
        /// Méthode principal pour permet de récupérer les données calculées de l'illustration pour afficher l'onglet tableau de résultat.
        /// </summary>
        public async Task<ResultatViewModel> ObtenirViewModel(int policeId, int scenario = 0)
        {
            // Read first because, when no scenario is passed, the scenario choice below depends on
            // this flag.
            bool estPaiementAbrege = ObtenirEstPaiementAbrege(policeId);
            // The platform is a string. It is parsed with int.Parse for the request, which throws
            // on non-numeric text, and passed as is to the assembler.
            var plateforme = _serviceIllustration.ObtenirPolice(policeId).Donnees.Plateforme;

            ReponseService<ObtenirColonnesDonneesProjectionReponse> colonnes;

            // A scenario of 0 means no scenario was given; the value from ObtenirScenario,
            // possibly null, is then sent instead.
            colonnes = await _serviceProjection.ObtenirColonnesDonneesProjection(new ObtenirColonnesDonneesProjectionRequete
                {
                    PoliceId = policeId,
                    Plateforme = int.Parse(plateforme),
                    Scenario = scenario == 0 ? ObtenirScenario(estPaiementAbrege, plateforme) : scenario,
                    DoitRetournerDonnees = true,
                    DoitAppliquerReglesAffichages = true
                }
            );

            // Awaited only after the projection call has completed, so the two remote calls do not
            // overlap.
            var estCPP = await _serviceIllustrationBC.EstCPP(policeId);

            return _assembleurTableauResultat.AssemblerViewModel(estPaiementAbrege, plateforme, colonnes.Donnees, estCPP);
        }

        /// <summary>
        /// Returns 1 for the one matched platform code when payment is not abbreviated, and 3 for
        /// that code when it is. Every other platform gets null.
        /// </summary>
        private static int? ObtenirScenario(bool estPaiementAbrege, string plateforme)
        {
            int? scenario = null;

            if (plateforme == "1037400003" && !estPaiementAbrege)
            {
                scenario = 1;
            } else if (plateforme == "1037400003" & estPaiementAbrege)
            {
                scenario = 3;
            }

            return scenario;
        }

        /// <summary>
        /// Builds a participation request keyed on the policy id and returns the service's flag
        /// directly.
        /// </summary>
        private bool ObtenirEstPaiementAbrege(int policeId)
        {
            return _serviceParticipation.ObtenirEstPaiementAbrege(new ObtenirParticipationRequete
                    {
                        IdPolice = policeId
                    });
        }
    }
}
