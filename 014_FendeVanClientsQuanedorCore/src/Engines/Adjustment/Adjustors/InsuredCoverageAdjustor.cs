/*
 * Runs as a FluentValidation validator whose single rule, in the InsuredBirthDate rule set, calls
 * AjusterClasse; that method both checks and changes the insured coverage. When it returns false,
 * the rule fails with InsuredRateChanged under the property "InsuredCoverage", and the failure's
 * state is the ValidationMessage built by ObtenirEtatAjustement, marking the insured as a value
 * change. Running the rule set therefore changes the entity as well as reporting the change.
 */
using System.Linq;
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.UnderWritingClassProducts;
using FendeVan.Core.Engines.Adjustment;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using ValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;

namespace FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Adjustors
{
    /// <summary>
    /// Ajuste l'assuré sur une protection quand sa date de naissance change : la classe de
    /// tarification qui n'est plus offerte par la protection au nouvel âge de l'assuré est
    /// remplacée par la première classe offerte, ce qui est rapporté comme changement.
    /// </summary>
    public class InsuredCoverageAdjustor : AbstractValidator<InsuredCoverage>, IAdjustor<InsuredCoverage>
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IMethodeCalculAge _methodeCalculAge;
        private readonly IDateTool _dateTool;

        public InsuredCoverageAdjustor(ICurrentInformationService currentInformationService, IMethodeCalculAge methodeCalculAge, IDateTool dateTool)
        {
            _currentInformationService = currentInformationService;
            _methodeCalculAge = methodeCalculAge;
            _dateTool = dateTool;

            RuleSet(RuleSetType.InsuredBirthDate, () =>
            {
                RuleFor(ic => ic)
                    .Must(AjusterClasse).WithMessage(AjustmentMessage.InsuredRateChanged)
                    .OverridePropertyName("InsuredCoverage")
                    .WithState(ObtenirEtatAjustement);
            });
        }

        /// <summary>
        /// Vrai quand la classe de l'assuré est encore offerte à son âge (ou qu'aucune classe ne
        /// l'est); faux quand elle a été remplacée.
        /// </summary>
        private bool AjusterClasse(InsuredCoverage insuredCoverage)
        {
            var assureCouverture = insuredCoverage as IPAInsuredCoverageEx;
            var couverture = insuredCoverage.Coverage as IPACoverageEx;
            var dateNaissance = insuredCoverage.Insured?.Participant?.DateOfBirth;
            // Without a class, an effective date or a birth date there is nothing to compare, so
            // no change is reported.
            if (assureCouverture?.IPA_UWClass == null || couverture?.Policy?.EffectiveDate == null || dateNaissance == null) return true;

            // The age is taken at the policy's effective date, with the age method the coverage
            // gives.
            var age = _dateTool.GetAge(_methodeCalculAge.ObtenirMethode(couverture), dateNaissance.Value, couverture.Policy.EffectiveDate.Value);
            // The amount is the first case transaction's, or null when there is none; the direct
            // cast to IPAPolicyEx throws if the policy is another type.
            var classes = _currentInformationService.GetPolicyProductManager<IUnderWritingClassProductManager>()
                .RetrieveAvailableUnderWritingClassProductForCoverageProduct(couverture, age, couverture.CaseTransactions.FirstOrDefault()?.Amount, assureCouverture.IPA_TobaccoUse, ((IPAPolicyEx)couverture.Policy).EstCotationSpeciale)
                .ToList();

            // Classes are compared as strings of the tc code: with class 3 stored, offered "2","3"
            // keeps it; offered "2","4" leads below to a change to 2.
            if (!classes.Any() || classes.Any(c => c.UnderwritingClass.Attributes.tc == assureCouverture.IPA_UWClass.ToString())) return true;

            // The first offered class in list order wins; int.Parse throws when its tc is not
            // numeric.
            assureCouverture.IPA_UWClass = int.Parse(classes.First().UnderwritingClass.Attributes.tc);
            return false;
        }

        private static ValidationMessage ObtenirEtatAjustement(InsuredCoverage insuredCoverage)
        {
            return new ValidationMessage
            {
                EntityId = insuredCoverage.InsuredId,
                EntityType = IPAEntityType.Insured,
                Type = ValidationMessageType.ValueChange
            };
        }
    }
}
