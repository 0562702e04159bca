/*
 * Decides whether a protection qualifies for a preferential offer. Each EstAdmissible overload
 * gets the applicable coverage product and the underwriting class manager from the current
 * information service, then walks the insured persons. For an insured with more than one available
 * underwriting class product, ValiderClasseExtensionCoverage checks their class, smoker status and
 * amount against the preferential-offer class list in the coverage product's extension. The first
 * insured that passes makes the protection eligible; if none passes, or no coverage product
 * applies, the result is false.
 */
using System;
using System.Linq;
using FendeVan.Core.Repositories.Services;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using IMethodeCalculAge = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMethodeCalculAge;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    /// <summary>
    /// Permet de valider les offres préférentielles
    /// </summary>
    public class OffrePreferentielle : IOffrePreferentielle
    {
        #region Variables & Constantes

        /// <summary>
        /// Fournit les information se rapportant à la police .
        /// </summary>
        private readonly FendeVan.Core.Repositories.Services.ICurrentInformationService _currentInformationService;

        /// <summary>
        /// Fournit des utilitaires pour les dates.
        /// </summary>
        private readonly FendeVan.Core.Tools.DateTool _dateTool;

        /// <summary>
        /// Picks the age calculation method; only the IPACoverageEx overload uses it, before the
        /// date tool computes an age.
        /// </summary>
        private readonly IMethodeCalculAge _methodeCalculAge;

        #endregion
        
        public OffrePreferentielle(FendeVan.Core.Repositories.Services.ICurrentInformationService currentInformationService, 
                                    FendeVan.Core.Tools.DateTool dateTool,
                                    IMethodeCalculAge methodeCalculAge)
        {
            _currentInformationService = currentInformationService;
            _dateTool = dateTool;
            _methodeCalculAge = methodeCalculAge;
        }

        /// <summary>
        /// Determine si une protection est admissible d'obtenir une offre preferentielle
        /// </summary>
        /// <param name="protection">La protection</param>
        /// <returns>true si la protection est admissible</returns>
        public bool EstAdmissible(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection protection)
        {
            var coverageProductManager = _currentInformationService.GetPolicyProductManager<FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.CoverageProducts.ICoverageProductManager>();

            // When no coverage product applies, the method returns false without looking at any
            // insured.
            var coverageProduct = coverageProductManager.RetrieveApplicableCoverageProduct(protection.Id);
            if (coverageProduct != null)
            {
                var underwritingClassManager = _currentInformationService.GetPolicyProductManager<FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.UnderWritingClassProducts.IUnderWritingClassProductManager>();

                foreach (var assure in protection.Assures)
                {
                    // The insured's stored age, the protection amount and the smoker flag select
                    // the class products; the constant false is passed the same way in both
                    // overloads.
                    var reslist = underwritingClassManager.RetrieveAvailableUnderWritingClassProductForCoverageProduct(protection.Id, assure.Age, protection.Montant, assure.EstFumeur, false);
                    // Class matching only runs when more than one class product is available; an
                    // insured with one or none is skipped.
                    if (reslist.Count() > 1)
                    {
                        // One matching insured is enough, so the remaining insureds are not
                        // checked.
                        if (ValiderClasseExtensionCoverage(protection.Montant, coverageProduct.OLifEExtension, assure.EstFumeur, assure.Classe))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determine si une protection est admissible d'obtenir une offre preferentielle
        /// </summary>
        /// <param name="protection">La protection</param>
        /// <returns>true si la protection est admissible</returns>
        public bool EstAdmissible(FendeVan.Clients.Quanedor.Core.Models.IPACoverageEx protection)
        {
            var coverageProductManager = _currentInformationService.GetPolicyProductManager<FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.CoverageProducts.ICoverageProductManager>();

            var coverageProduct = coverageProductManager.RetrieveApplicableCoverageProduct(protection);
            if (coverageProduct != null)
            {
                var underwritingClassManager = _currentInformationService.GetPolicyProductManager<FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.UnderWritingClassProducts.IUnderWritingClassProductManager>();

                // The method is chosen once per protection and reused for every insured.
                var calculMethod = _methodeCalculAge.ObtenirMethode(protection);

                foreach (FendeVan.Clients.Quanedor.Core.Models.IPAInsuredCoverageEx insuredCoverage in protection.InsuredCoverages)
                {
                    // Age runs from the birth date to the policy effective date, so both dates
                    // must be set.
                    var age = _dateTool.GetAge(calculMethod, insuredCoverage.Insured.Participant.DateOfBirth.Value, protection.Policy.EffectiveDate.Value);
                    // The amount comes from the first case transaction; First() throws if the
                    // protection has none.
                    var reslist = underwritingClassManager.RetrieveAvailableUnderWritingClassProductForCoverageProduct(protection, age, protection.CaseTransactions.First().Amount, insuredCoverage.IPA_TobaccoUse, false);
                    if (reslist.Count() > 1)
                    {
                        // The same first-transaction amount and the insured's underwriting class
                        // are checked against the preferential-offer list.
                        if (ValiderClasseExtensionCoverage(protection.CaseTransactions.First().Amount.Value, coverageProduct.OLifEExtension, insuredCoverage.IPA_TobaccoUse, insuredCoverage.IPA_UWClass.Value)) 
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determine si une extension de coverage est valide pour la coverage avec les parametres envoyé (montant, features technique, classe)
        /// </summary>
        private bool ValiderClasseExtensionCoverage(decimal montantProtection, FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions.IPACoverageProductOLifEExtension coverageProducts, bool estFumeur, int classePreferentielle)
        {
            var isExtensionValid = false;

            // Scans the preferential-offer class list and stops at the first entry that matches on
            // all three criteria.
            foreach (var uClass in coverageProducts.IPAOffrePreferentielle.IPAUnderwritingClassProductList)
            {
                // The class code is converted to an integer so it can be compared with the
                // insured's class.
                var classValue = (int)Convert.ToInt32(uClass.UnderwritingClass.Attributes.tc);

                var isValid = true;

                // Checks run in order and the first failure rejects the entry. A non-smoker needs
                // a basis of exactly "Non-Smoker", and a smoker needs any other basis. The class
                // must be equal, and the amount must lie within MinIssueAmt and MaxIssueAmt
                // inclusive: 100000 passes with limits of 100000 and 500000.
                if (!estFumeur != (uClass.TobaccoPremiumBasis.Value == "Non-Smoker")) isValid = false;
                else if (classePreferentielle != classValue) isValid = false;
                else if (!(montantProtection <= uClass.MaxIssueAmt && montantProtection >= uClass.MinIssueAmt)) isValid = false;

                if (isValid)
                {
                    isExtensionValid = true;
                    break;
                }
            }

            return isExtensionValid;
        }
    }
}
