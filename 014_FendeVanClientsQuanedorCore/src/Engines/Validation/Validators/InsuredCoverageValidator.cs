/*
 * Validates the insured on one insured-coverage link in two rule sets about extra premiums. Both
 * rules sit inside When(Insured != null), so a link without an insured produces no message at all
 * rather than a failure. Failures report under "InsuredCoverage" and point at InsuredId.
 */
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using ValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    /// <summary>
    /// Valide l'assuré sur une protection : une surprime temporaire a un montant et une durée
    /// ensemble, et une classe préférentielle ne se combine avec aucune surprime.
    /// </summary>
    public class InsuredCoverageValidator : AbstractValidator<InsuredCoverage>, IFendeVanValidator
    {
        public InsuredCoverageValidator()
        {
            RuleSet(Rules.RuleSetType.InsuredSurprimeCoherenceDureeMontantIsEligible, () =>
            {
                When(ic => ic.Insured != null, () =>
                {
                    // GetValueOrDefault treats null as zero, and the two "present" flags must
                    // match. Example: amount 5 with duration 0 fails; both null passes; both
                    // positive passes.
                    RuleFor(ic => ic)
                        .Must(ic => (ic.Insured.TempFlatExtra.GetValueOrDefault() > 0) == (ic.Insured.TempFlatExtraDuration.GetValueOrDefault() > 0))
                        .WithMessage(Rules.ValidationMessage.DureeSurprimeEntreMinEtMax)
                        .OverridePropertyName("InsuredCoverage")
                        .WithState(ObtenirEtatErreur);
                });
            });

            RuleSet(Rules.RuleSetType.InsuredSurprimeClassePreferentielleIsEligible, () =>
            {
                When(ic => ic.Insured != null, () =>
                {
                    // Fails only when the class is preferential and at least one kind of surcharge
                    // is present.
                    RuleFor(ic => ic)
                        .Must(ic => !EstClassePreferentielle(ic.Insured) || !ASurprime(ic.Insured))
                        .WithMessage(Rules.ValidationMessage.SurprimeClassePreferentielle)
                        .OverridePropertyName("InsuredCoverage")
                        .WithState(ObtenirEtatErreur);
                });
            });
        }

        public bool IsApplicable()
        {
            return true;
        }

        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }

        private static bool EstClassePreferentielle(Insured assure)
        {
            // A null class is not preferential; every class other than Standard is.
            return assure.UwClass != null && assure.UwClass != UnderwritingClassType.Standard;
        }

        private static bool ASurprime(Insured assure)
        {
            // Any positive permanent table rating, permanent flat extra or temporary flat extra
            // counts; nulls are treated as zero.
            return assure.PermTableRating.GetValueOrDefault() > 0 || assure.PermFlatExtra.GetValueOrDefault() > 0 || assure.TempFlatExtra.GetValueOrDefault() > 0;
        }

        private static ValidationMessage ObtenirEtatErreur(InsuredCoverage insuredCoverage)
        {
            return new ValidationMessage
            {
                EntityId = insuredCoverage.InsuredId,
                EntityType = IPAEntityType.Insured,
                Type = ValidationMessageType.Error
            };
        }
    }
}
