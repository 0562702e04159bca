/*
 * Converts a representative's business card data to and from its edit view model. Reading copies
 * the card fields, then uses the supplied network list to fill three dropdown lists: all networks,
 * plus the financial centres and professional designations of the card's own network. Writing
 * copies the posted fields into a new card entity, but takes the agent id from the
 * current-information service rather than from the form.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Repositories.Services;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class RepresentantViewModel : IRepresentantViewModel
    {
        /// <summary>
        /// Network codes for which the insurer field is hidden; see AfficherAssureur.
        /// </summary>
        private const int CodeReseauStateFarm = 7;
        private const int CodeReseauCaissassurance = 8;
        private readonly ICurrentInformationService _currentInformationService;

        public RepresentantViewModel(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        /// <summary>
        /// Both arguments must be non-null. A card without a network (a new card) gets no financial
        /// centres or designations until a network is chosen (ModifierReseau).
        /// </summary>
        public Models.RepresentantViewModel AssemblerRepresentant(ICoordonneesRepresentant businessCardInformation, IEnumerable<IReseau> reseaux)
        {

            var model = new Models.RepresentantViewModel
            {
                IdFicheRepresentant = businessCardInformation.Id,
                IdRepresentant = (int)businessCardInformation.AgentId,
                Prenom = businessCardInformation.Prenom,
                Nom = businessCardInformation.Nom,
                Telephone = businessCardInformation.TelephoneBureau,
                Courriel = businessCardInformation.Courriel,
                Extension = businessCardInformation.TelephoneBureauExtension,
                AdresseLigne1 = businessCardInformation.AdresseLigne1,
                AdresseLigne2 = businessCardInformation.AdresseLigne2,
                Cabinet = businessCardInformation.Compagnie,
                Telecopieur = businessCardInformation.Fax,
                Province = businessCardInformation.CodeProvince == null ? null : businessCardInformation.CodeProvince.HasValue ? (Province?)businessCardInformation.CodeProvince.Value : null,
                Cellulaire = businessCardInformation.Cellulaire,
                Ville = businessCardInformation.Ville,
                CentreFinancierDirectionRegionaleId = businessCardInformation.CentreFinancierId,
                CodeReseau = businessCardInformation.ReseauId,
                CodePostal = businessCardInformation.CodePostal,
                DesignationProfessionnelleId = businessCardInformation.DesignationProfessionnelleId
            };

             // Null when no network in the list has the card's ReseauId, which leaves both
             // dependent lists below empty.
             var resultatReseau = reseaux.FirstOrDefault(f => f.Id == model.CodeReseau);
                           
             // False only for network codes 7 and 8; any other value, including one with no
             // matching network, shows the insurer.
             model.AfficherAssureur = model.CodeReseau != CodeReseauStateFarm && model.CodeReseau != CodeReseauCaissassurance ? true : false;
                         
            // Keys are ids as strings and values are names; ToDictionary throws an
            // ArgumentException on a duplicate id, and entries are added in name order.
            model.ListeReseaux = reseaux.OrderBy(o => o.Nom).ToDictionary(d => d.Id.ToString(), d => d.Nom);
            
            // Each centre label joins the name and the code, so name N and code C give "N - C".
            model.ListeCentresFinanciers = (resultatReseau?.CentresFinanciers ?? Enumerable.Empty<ICentreFinancier>()).OrderBy(o => o.Nom)
                .ToDictionary(d => d.Id.ToString(), d => d.Nom + " - " + d.CodeCentreFinancier);

            model.ListeDesignationsProfessionnelles = (resultatReseau?.DesignationsProfessionnelles ?? Enumerable.Empty<IDesignationProfessionnelle>()).OrderBy(o => o.Nom)
                .ToDictionary(d => d.Id.ToString(), d => d.Nom);
                                                        
            return model;
        }

        public ICoordonneesRepresentant AssemblerRepresentant(Models.RepresentantViewModel viewModel)
        {
            // Blocks on the current agent lookup; the form's IdRepresentant is not read, so a
            // posted value cannot change the saved AgentId.
            var sommaireAgent = _currentInformationService.GetCurrentAgentSync();                                           
            var coordonneesRepresentant = new CoordonneesRepresentant
            {
                Id = viewModel.IdFicheRepresentant,
                AgentId= sommaireAgent.AgentId,
                Prenom = viewModel.Prenom,
                Nom = viewModel.Nom,
                TelephoneBureau = viewModel.Telephone,
                Courriel = viewModel.Courriel,
                TelephoneBureauExtension = viewModel.Extension,
                AdresseLigne1 = viewModel.AdresseLigne1,
                AdresseLigne2 = viewModel.AdresseLigne2,
                Fax = viewModel.Telecopieur,
                CodeProvince = (int?)viewModel.Province,
                Cellulaire = viewModel.Cellulaire,
                Ville = viewModel.Ville,
                CentreFinancierId = viewModel.CentreFinancierDirectionRegionaleId,
                ReseauId = viewModel.CodeReseau,
                DesignationProfessionnelleId = viewModel.DesignationProfessionnelleId,
                EstNouveau = (viewModel.IdFicheRepresentant == 0),
                CodePostal = viewModel.CodePostal,
                Compagnie = viewModel.Cabinet
            };
                                    
            return coordonneesRepresentant;
        }
    }
}
