/*
 * Builds the view model for the signed-in agent's representative card. The current agent's id is
 * used to fetch that agent's stored contact details. When that fetch throws a ServiceException, a
 * blank card holding only that id is used instead. The list of networks is then fetched, both are
 * passed to the view-model assembler, and the role label is filled in last from the user context.
 */
using System;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Core.Repositories.Services;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public class Representant : IRepresentant
    {
        private readonly ICoordonneesRepresentant businessWorkflowCoordonneesRepresentant;
        private readonly IIllustration businessWorkflowIllustration;
        private readonly IRepresentantViewModel assembleurRepresentant;
        private readonly IAssembleurRequete assembleurRequete;
        private readonly ICurrentInformationService currentInformationService;
        private readonly IContexteUtilisateur contexteUtilisateur;

        public Representant(ICurrentInformationService currentInformationService,
            IRepresentantViewModel assembleurRepresentant,
            IAssembleurRequete assembleurRequete,
            ICoordonneesRepresentant businessWorkflowCoordonneesRepresentant,
            IIllustration businessWorkflowIllustration,
            IContexteUtilisateur contexteUtilisateur)
        {
            this.currentInformationService = currentInformationService;
            this.assembleurRepresentant = assembleurRepresentant;
            this.businessWorkflowCoordonneesRepresentant = businessWorkflowCoordonneesRepresentant;
            this.assembleurRequete = assembleurRequete;
            this.businessWorkflowIllustration = businessWorkflowIllustration;
            this.contexteUtilisateur = contexteUtilisateur;
        }

        /// <summary>
        /// Only a ServiceException from the card lookup is caught. Any other failure of the lookup,
        /// the network fetch or the assembly reaches the caller.
        /// </summary>
        public async Task<Models.RepresentantViewModel> ObtenirViewModel()
        {
            // The agent id read here keys both the card lookup and the fallback card, so the view
            // model always refers to the current agent.
            var agentInformation = currentInformationService.GetCurrentAgentSync();
            VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.ICoordonneesRepresentant coordonneesRepresentant;
            try
            {
                coordonneesRepresentant = await businessWorkflowCoordonneesRepresentant.ObtenirCoordonneesRepresentant(new ObtenirBusinessCardParAgentIdRequete { AgentId = agentInformation.AgentId });
            }
            catch (ServiceException)
            {
                // First connection: the agent has no card yet (Journal 0001). An empty one is
                // offered; its id 0 makes the save add it (EstNouveau).
                coordonneesRepresentant = new CoordonneesRepresentant { AgentId = agentInformation.AgentId };
            }
            // The networks call is synchronous, and only its Donnees payload is passed to the
            // assembler.
            var reseaux = businessWorkflowIllustration.ObtenirReseaux(new ObtenirReseauxRequete()).Donnees;

            var model = assembleurRepresentant.AssemblerRepresentant(coordonneesRepresentant, reseaux);
            // The role label comes from the resource entry named "role." plus the role code, so a
            // role code X reads key "role.X". When no such entry exists, the raw role code is
            // shown instead.
            model.Role = Properties.Labels.ResourceManager.GetString("role." + contexteUtilisateur.ObtenirRole()) ?? contexteUtilisateur.ObtenirRole();
            return model;
        }

    }
}
