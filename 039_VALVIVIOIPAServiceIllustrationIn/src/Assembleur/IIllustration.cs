/*
 * Declares the assembler that maps a stored policy to an illustration entity and builds the two
 * creation requests, one for a portfolio and one for a policy. Both builders take an illustration
 * index, and the policy builder defaults it to 1.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
using CaseCreationMode = FendeVan.Core.Models.Constants.CaseCreationMode;  // both enums are imported; CreerPortfolioRequete takes the Core one

namespace VALVIVIO.IPA.Service.Illustration.Interface.Assembleur
{
    public interface IIllustration
    {
        BusinessEntity.IIllustration AssemblerIllustration(IPAPolicyEx police);
        CreerPortfolioRequete AssemblerCreerPortfolioRequete(int? portfolioId, string policyProductCode, CaseCreationMode modeCreation, int agentId, int? provinceCode, string description, string codeProduit, int indexeIllustration);
        /// <summary>
        /// The famille argument is nullable here, while CreerIllustrationRequete.Famille is not
        /// nullable.
        /// </summary>
        CreerIllustrationRequete AssemblerCreerPoliceRequete(string codePlateforme, int? portfolioId, PolicyProductType? famille, string productCode, string optionProductCode, string description, bool creerClient, int indexeIllustration = 1);
    }
}
