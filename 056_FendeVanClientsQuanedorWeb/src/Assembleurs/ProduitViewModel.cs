/*
 * Builds the product view model for one illustration by copying its fields and the supplied child
 * view models. It also derives three flags from the policy limits query result and the product
 * code.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class ProduitViewModel : IProduitViewModel
    {
        public Models.ProduitViewModel AssemblerProduit(IIllustration illustration, 
            IPAPolicyLimitQueryResponse limites, List<Models.ProtectionViewModel> protections, List<AvenantViewModel> avenants, 
            OptionalBenefitsViewModel optionalBenefits, VieParticipanteViewModel vieParticipante,
            List<PrestationViewModel> prestations, int maxPrestations, RenseignementsProfessionnelsViewModel renseignementsProfessionnels)
        {
            // True when the minimum and maximum coverage counts are equal, or when the product
            // code parses to 1037400003; int.Parse throws a FormatException on a non-numeric code,
            // and so does the enum cast below.
            bool afficherMessageMaximumAtteint =
                limites.Limitator.MaxNbOfCoverages == limites.Limitator.MinNbOfCoverages ||
                int.Parse(illustration.PolicyProductCode) == 1037400003;

            return new Models.ProduitViewModel
            {
                DateEtablissement = illustration.DateEffective,
                EstCotationSpeciale = illustration.EstCotationSpeciale,
                PlateFormeProduit = (Types.UIEnums.PlateFormeProduit)int.Parse(illustration.PolicyProductCode),
                NombreMaximumProtectionAtteint = illustration.PolicyProductCode == "1037400004"
                                            ? (prestations.Any() && prestations.Count() >= maxPrestations)
                                            : limites.CoverageMaxReached,
                CacherMessageMaximumAtteint = afficherMessageMaximumAtteint,
                NombreMaximumAssureAtteint = limites.InsuredMaxReached || limites.SumClientEntrepriseMaxReached,
                Protections = protections,
                Avenants = avenants,
                OptionalBenefits = optionalBenefits,
                VieParticipante = vieParticipante,
                Prestations = prestations,
                RenseignementsProfessionnels = renseignementsProfessionnels,
                SituationFamiliale = illustration.SituationFamiliale
            };
        }
    }
}
