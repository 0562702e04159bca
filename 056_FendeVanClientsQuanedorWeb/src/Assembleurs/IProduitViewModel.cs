/*
 * Declares one method that combines an illustration and its policy limits with already assembled
 * protection, rider, benefit, participation, prestation and professional view models into a single
 * product view model.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public interface IProduitViewModel
    {
        /// <summary>
        /// The parameter types match the outputs of the other assembleurs; maxPrestations is passed
        /// separately from the prestations list.
        /// </summary>
        Models.ProduitViewModel AssemblerProduit(IIllustration illustration, IPAPolicyLimitQueryResponse limites, List<Models.ProtectionViewModel> protections, List<AvenantViewModel> avenants, OptionalBenefitsViewModel optionalBenefits, VieParticipanteViewModel vieParticipante, List<PrestationViewModel> prestations, int maxPrestations, RenseignementsProfessionnelsViewModel renseignementsProfessionnels);
    }
}
