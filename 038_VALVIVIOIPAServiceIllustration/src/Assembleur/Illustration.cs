/*
 * Builds illustration entities and creation requests: one method reads a stored policy into an
 * illustration, and the other two pack caller arguments into portfolio-creation and
 * policy-creation requests without validating them.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
using CaseCreationMode = FendeVan.Core.Models.Constants.CaseCreationMode;  // both enums are imported; CreerPortfolioRequete takes the Core one

namespace VALVIVIO.IPA.Service.Illustration.Assembleur
{
    public class Illustration : IIllustration
    {
        public Interface.BusinessEntity.IIllustration AssemblerIllustration(IPAPolicyEx entitePolice)
        {
            // EffectiveDate and CoveragesCounter must have values, since Value throws on an empty
            // nullable; a missing AppliquerRabais becomes false instead. PolicyProductCode fills
            // both PolicyProductCode and Plateforme, and the stored payment mode is cast straight
            // to PaymentMode, so its numbers must match that enum.
            return new BusinessEntity.Illustration()
            {
                DateEffective = entitePolice.EffectiveDate.Value,
                Id = entitePolice.PolicyId,
                Frequence = (PaymentMode)entitePolice.PaymentMode,
                EstCotationSpeciale = entitePolice.EstCotationSpeciale,                
                PolicyProductCode = entitePolice.PolicyProductCode,
                Plateforme = entitePolice.PolicyProductCode,
                CompteurProtections = entitePolice.CoveragesCounter.Value,
                AppliquerRabais = entitePolice.AppliquerRabais.HasValue ? entitePolice.AppliquerRabais.Value : false,
                SituationFamiliale = entitePolice.SituationFamiliale,
                CodeProvince = entitePolice.IPA_CodeProvince
            };
        }

        /// <summary>
        /// Each argument is copied unchanged onto a fresh request; a null portfolioId or
        /// provinceCode stays null.
        /// </summary>
        public Interface.BusinessEntity.Requete.CreerPortfolioRequete AssemblerCreerPortfolioRequete(int? portfolioId, string policyProductCode, CaseCreationMode modeCreation, int agentId, int? provinceCode, string description, string codeProduit, int indexeIllustration)
        {
            // The braces after the constructor are only a statement block, not an object
            // initializer; the assignments run after the request is constructed.
            var requete = new CreerPortfolioRequete();
            {
                requete.AgentId = agentId;
                requete.CodeProduit = codeProduit;
                requete.Description = description;
                requete.IndexeIllustration = indexeIllustration;
                requete.ModeCreation = modeCreation;
                requete.PolicyProductCode = policyProductCode;
                requete.PortfolioId = portfolioId;
                requete.ProvinceCode = provinceCode;

            }

            return requete;
        }

        /// <summary>
        /// Famille falls back to PolicyProductType.Undefined when null, and indexeIllustration is 1
        /// unless the caller passes another value; creerPoliceVide is passed through as given.
        /// </summary>
        public Interface.BusinessEntity.Requete.CreerIllustrationRequete AssemblerCreerPoliceRequete(string codePlateforme, int? portfolioId, PolicyProductType? famille, string productCode, string optionProductCode, string description, bool creerPoliceVide, int indexeIllustration = 1)
        {
            var requete = new CreerIllustrationRequete()
            {
                CodePlateforme = codePlateforme,
                PortfolioId = portfolioId,
                Famille = famille ?? PolicyProductType.Undefined,
                ProductCode = productCode,
                OptionProductCode = optionProductCode,
                IndexeIllustration = indexeIllustration,
                Description = description,
                CreerPoliceVide = creerPoliceVide
            };

            return requete;
        }
    }
}
