/*
 * Validates a participating-policy participation. The tax rate must fall within platform limits.
 * The shortened-payment choice must fit the participation option and be complete when Specifie,
 * within its age or duration limits. Limits come from Configuration, which resolves the platform
 * from the first linked policy. Messages report under "Participation". Tax-rate messages target
 * the Participation entity and shortened-payment ones target Participation_PaiementAbrege, so one
 * participation id can appear on two targets.
 */
using System.Linq;
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using ConfigurationParticipation = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions.IPAParticipation;
using ValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    /// <summary>
    /// Valide la participation (police participante) : taux d'impôt dans les limites de la
    /// configuration de la plateforme et paiement abrégé spécifié complet, dans ses limites d'âge
    /// ou de durée.
    /// </summary>
    public class ParticipationValidator : AbstractValidator<IPAParticipation>, IFendeVanValidator
    {
        private readonly IConfigurationProduit _serviceConfigurationProduit;

        public ParticipationValidator(IConfigurationProduit serviceConfigurationProduit)
        {
            _serviceConfigurationProduit = serviceConfigurationProduit;

            RuleSet(Rules.RuleSetType.ParticipationMinMaxTauxImpot, () =>
            {
                // Both bounds are inclusive. Example: with min 0 and max 50, a rate of 55 fails
                // with parameters [0, 50]. The limits are read again to build the state.
                RuleFor(p => p)
                    .Must(p => p.TauxImpot >= Configuration(p).IPATauxImpotMin && p.TauxImpot <= Configuration(p).IPATauxImpotMax)
                    .WithMessage(Rules.ValidationMessage.ParticipationTauxImpot)
                    .OverridePropertyName("Participation")
                    .WithState(p => ObtenirEtatErreur(p, IPAEntityType.Participation, Configuration(p).IPATauxImpotMin, Configuration(p).IPATauxImpotMax));
            });

            // La réduction annuelle de prime emploie les participations à réduire la prime : il
            // n'y a alors aucun paiement abrégé.
            RuleSet(Rules.RuleSetType.ParticipationCodePaiementAbregeEnReductionPrimeAnnuelle, () =>
            {
                // Every option other than ReductionAnnuellePrime passes, whatever the payment
                // code.
                RuleFor(p => p)
                    .Must(p => p.CodeOptionParticipation != CodeOptionParticipation.ReductionAnnuellePrime || p.CodePaiementAbrege == CodePaiementAbrege.AucunPaiement)
                    .WithMessage(Rules.ValidationMessage.CodePaiementAbregeInvalide)
                    .OverridePropertyName("Participation")
                    .WithState(p => ObtenirEtatErreur(p, IPAEntityType.Participation_PaiementAbrege));
            });

            RuleSet(Rules.RuleSetType.ParticipationTypePaiementAbregeSpecifie, () =>
            {
                // Only the Specifie code needs both the type and the duration. This set shares its
                // message key with the previous one.
                RuleFor(p => p)
                    .Must(p => p.CodePaiementAbrege != CodePaiementAbrege.Specifie || (p.TypeDureePaiementAbrege != null && p.DureePaiementAbrege != null))
                    .WithMessage(Rules.ValidationMessage.CodePaiementAbregeInvalide)
                    .OverridePropertyName("Participation")
                    .WithState(p => ObtenirEtatErreur(p, IPAEntityType.Participation_PaiementAbrege));
            });

            RuleSet(Rules.RuleSetType.ParticipationPaiementAbregeSpecifie, () =>
            {
                // Runs only on a complete age-based specification, so an incomplete one is left to
                // the previous rule. Example: with an age range of 65 to 100, a duration of 60
                // fails.
                RuleFor(p => p)
                    .Must(p => !EstSpecifie(p, TypeDureePaiementAbrege.Age)
                               || (p.DureePaiementAbrege >= Configuration(p).IPAPaiementAbregeAgeMin && p.DureePaiementAbrege <= Configuration(p).IPAPaiementAbregeAgeMax))
                    .WithMessage(Rules.ValidationMessage.AgeInvalidePaiementAbregeSpecifie)
                    .OverridePropertyName("Participation")
                    .WithState(p => ObtenirEtatErreur(p, IPAEntityType.Participation_PaiementAbrege, Configuration(p).IPAPaiementAbregeAgeMin, Configuration(p).IPAPaiementAbregeAgeMax));
            });

            RuleSet(Rules.RuleSetType.ParticipationDureeInvalidePourPaiementAbrege, () =>
            {
                // Duration-based specifications only get a lower bound; there is no maximum.
                RuleFor(p => p)
                    .Must(p => !EstSpecifie(p, TypeDureePaiementAbrege.Duree) || p.DureePaiementAbrege >= Configuration(p).IPAPaiementAbregeDureeMin)
                    .WithMessage(Rules.ValidationMessage.DureeInvalidePourPaiementAbrege)
                    .OverridePropertyName("Participation")
                    .WithState(p => ObtenirEtatErreur(p, IPAEntityType.Participation_PaiementAbrege, Configuration(p).IPAPaiementAbregeDureeMin));
            });
        }

        /// <summary>
        /// Always applicable; the overload ignores the product group and code.
        /// </summary>
        public bool IsApplicable()
        {
            return true;
        }

        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }

        private static bool EstSpecifie(IPAParticipation participation, TypeDureePaiementAbrege type)
        {
            // All three conditions must hold, so an incomplete Specifie entry returns false and
            // the limit rules skip it.
            return participation.CodePaiementAbrege == CodePaiementAbrege.Specifie && participation.TypeDureePaiementAbrege == type && participation.DureePaiementAbrege != null;
        }

        /// <summary>
        /// Configuration de la participation de la plateforme de la police; la participation
        /// n'existe que sur la plateforme participante.
        /// </summary>
        private ConfigurationParticipation Configuration(IPAParticipation participation)
        {
            // A null or empty policy list falls back to the participating product code.
            var codePlateforme = participation.IPAPolicyEx?.FirstOrDefault()?.PolicyProductCode ?? Rapport.PRODUCT_CODE_PART;
            return _serviceConfigurationProduit.ObtenirConfigurationPlateforme(codePlateforme).Donnees.IPAConfiguration.IPAParticipation;
        }

        /// <summary>
        /// The caller picks the target entity type; the limits go into Parameters in the order
        /// given.
        /// </summary>
        private static ValidationMessage ObtenirEtatErreur(IPAParticipation participation, IPAEntityType entityType, params object[] limites)
        {
            return new ValidationMessage
            {
                EntityId = participation.IdParticipation,
                EntityType = entityType,
                Type = ValidationMessageType.Error,
                Parameters = limites.ToList()
            };
        }
    }
}
