/*
 * Checks a universal-life savings (IPAEpargne) against limits from the platform configuration and
 * against its own consistency. Each check is a separate named rule set, so the caller picks which
 * ones run. Every rule validates the whole object and reports under the property name "Depot". On
 * failure it attaches a ValidationMessage whose Parameters hold the limits it compared. Limits
 * come from Configuration, which is called again for every limit read, in both the predicate and
 * the state.
 */
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using ConfigurationEpargne = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions.IPAEpargne;
using ValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    /// <summary>
    /// Valide l'épargne (dépôt) de la Vie universelle : montant, durée et taux dans les limites
    /// de la configuration de la plateforme, cohérence du mode de dépôt avec le montant, la durée
    /// et les dépôts personnalisés.
    /// </summary>
    public class DepotValidator : AbstractValidator<IPAEpargne>, IFendeVanValidator
    {
        /// <summary>
        /// Only stored by the constructor; the rule lambdas read it later, when validation actually
        /// runs.
        /// </summary>
        private readonly IConfigurationProduit _serviceConfigurationProduit;

        public DepotValidator(IConfigurationProduit serviceConfigurationProduit)
        {
            _serviceConfigurationProduit = serviceConfigurationProduit;

            // Only checked in Specifie mode with an amount present; a missing amount is left to
            // CoherenceModeDepotVU. Example: with min 500 and max 10000, an amount of 12000 fails
            // with parameters [500, 10000].
            RuleSet(Rules.RuleSetType.LimitesMontantDepotVU, () =>
            {
                RuleFor(e => e)
                    .Must(e => e.ModeDepot != ModeDepot.Specifie || e.MontantSpecifie == null || EstEntre(e.MontantSpecifie.Value, Configuration(e).IPAMontantDepotMin, Configuration(e).IPAMontantDepotMax))
                    .WithMessage(Rules.ValidationMessage.HorsLimitesMontantDepotVU)
                    .OverridePropertyName("Depot")
                    .WithState(e => ObtenirEtatErreur(e, Configuration(e).IPAMontantDepotMin, Configuration(e).IPAMontantDepotMax));
            });

            // Only a lower bound is enforced. A null duration passes here and is caught by the
            // coherence rule unless the mode is MinimumAnnuel.
            RuleSet(Rules.RuleSetType.LimitesDureeDepotVU, () =>
            {
                RuleFor(e => e)
                    .Must(e => e.DureeDepot == null || e.DureeDepot >= Configuration(e).IPADureeMin)
                    .WithMessage(Rules.ValidationMessage.HorsLimitesDureeDepotVU)
                    .OverridePropertyName("Depot")
                    .WithState(e => ObtenirEtatErreur(e, Configuration(e).IPADureeMin));
            });

            // One tax-rate predicate is registered under two rule set names. The rule set name is
            // also passed as the message key, so each set reports its own message.
            RuleSet(Rules.RuleSetType.LimitesTauxImpotVU, () => RegleTauxImpot(Rules.RuleSetType.LimitesTauxImpotVU));
            RuleSet(Rules.RuleSetType.DepotMinMaxTauxImpot, () => RegleTauxImpot(Rules.RuleSetType.DepotMinMaxTauxImpot));

            // Both halves must hold. Specifie with a null amount fails. MinimumAnnuel with a null
            // duration passes. Any other mode with a null duration fails.
            RuleSet(Rules.RuleSetType.CoherenceModeDepotVU, () =>
            {
                // Le mode spécifié demande un montant; seul le mode minimum annuel détermine
                // lui-même sa durée.
                RuleFor(e => e)
                    .Must(e => (e.ModeDepot != ModeDepot.Specifie || e.MontantSpecifie != null) && (e.ModeDepot == ModeDepot.MinimumAnnuel || e.DureeDepot != null))
                    .WithMessage(Rules.ValidationMessage.IncoherenceModeDepotVU)
                    .OverridePropertyName("Depot")
                    .WithState(e => ObtenirEtatErreur(e));
            });

            // A null duration counts as 0, so any custom deposit without a duration fails.
            // Example: duration 5 with 6 custom deposits fails; with none, the rule always passes.
            RuleSet(Rules.RuleSetType.CoherenceDureeDepotNbPeriodeDepotPersonnalise, () =>
            {
                RuleFor(e => e)
                    .Must(e => DepotsPersonnalises(e).Count() <= (e.DureeDepot ?? 0) || !DepotsPersonnalises(e).Any())
                    .WithMessage(Rules.ValidationMessage.CoherenceDureeDepotNbPeriodeDepotPersonnalise)
                    .OverridePropertyName("Depot")
                    .WithState(e => ObtenirEtatErreur(e));
            });

            // Custom deposits are only accepted in Specifie mode; in other modes the list may hold
            // no DepotSpecifie entries.
            RuleSet(Rules.RuleSetType.CoherenceModeDepotEtDepotPersonnalise, () =>
            {
                RuleFor(e => e)
                    .Must(e => e.ModeDepot == ModeDepot.Specifie || !DepotsPersonnalises(e).Any())
                    .WithMessage(Rules.ValidationMessage.CoherenceModeDepotEtDepotPersonnalise)
                    .OverridePropertyName("Depot")
                    .WithState(e => ObtenirEtatErreur(e));
            });

            // The initial rate is not nullable, so it is always range-checked, bounds included.
            RuleSet(Rules.RuleSetType.EpargneMinMaxTauxRendementInitial, () =>
            {
                RuleFor(e => e)
                    .Must(e => EstEntre(e.TauxRendementInitial, Configuration(e).IPATauxRendementMin, Configuration(e).IPATauxRendementMax))
                    .WithMessage(Rules.ValidationMessage.DepotRendementInitial)
                    .OverridePropertyName("Depot")
                    .WithState(e => ObtenirEtatErreur(e, Configuration(e).IPATauxRendementMin, Configuration(e).IPATauxRendementMax));
            });

            RuleSet(Rules.RuleSetType.EpargneMinMaxTauxCompteTransitoire, () =>
            {
                RuleFor(e => e)
                    .Must(e => EstEntre(e.TauxCompteTransitoire, Configuration(e).IPATauxCompteTransitMin, Configuration(e).IPATauxCompteTransitMax))
                    .WithMessage(Rules.ValidationMessage.DepotCompteTransitoire)
                    .OverridePropertyName("Depot")
                    .WithState(e => ObtenirEtatErreur(e, Configuration(e).IPATauxCompteTransitMin, Configuration(e).IPATauxCompteTransitMax));
            });

            // A null final rate skips the check; otherwise it uses the same min and max as the
            // initial rate.
            RuleSet(Rules.RuleSetType.EpargneMinMaxTauxRendementFinal, () =>
            {
                RuleFor(e => e)
                    .Must(e => e.TauxRendementFinal == null || EstEntre(e.TauxRendementFinal.Value, Configuration(e).IPATauxRendementMin, Configuration(e).IPATauxRendementMax))
                    .WithMessage(Rules.ValidationMessage.DepotMinMaxTauxRendementFinal)
                    .OverridePropertyName("Depot")
                    .WithState(e => ObtenirEtatErreur(e, Configuration(e).IPATauxRendementMin, Configuration(e).IPATauxRendementMax));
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

        /// <summary>
        /// Must only be called from inside a RuleSet callback, because RuleFor adds the rule to
        /// whichever rule set is being defined at that moment.
        /// </summary>
        private void RegleTauxImpot(string cle)
        {
            RuleFor(e => e)
                .Must(e => EstEntre(e.TauxImpot, Configuration(e).IPATauxImpotMin, Configuration(e).IPATauxImpotMax))
                .WithMessage(cle)
                .OverridePropertyName("Depot")
                .WithState(e => ObtenirEtatErreur(e, Configuration(e).IPATauxImpotMin, Configuration(e).IPATauxImpotMax));
        }

        /// <summary>
        /// Configuration de l'épargne de la plateforme de la police; l'épargne n'existe que sur la
        /// plateforme Vie universelle.
        /// </summary>
        private ConfigurationEpargne Configuration(IPAEpargne epargne)
        {
            // A null or empty policy list falls back to the universal-life product code.
            var codePlateforme = epargne.IPAPolicyEx?.FirstOrDefault()?.PolicyProductCode ?? Rapport.PRODUCT_CODE_VU;
            // The Donnees and IPAConfiguration chain is read without null checks.
            return _serviceConfigurationProduit.ObtenirConfigurationPlateforme(codePlateforme).Donnees.IPAConfiguration.IPAEpargne;
        }

        private static IEnumerable<IPAVersementRetrait> DepotsPersonnalises(IPAEpargne epargne)
        {
            // A null list is treated as empty, and only DepotSpecifie entries count. The result is
            // lazy and is re-evaluated by each Count or Any.
            return (epargne.IPAVersementRetraits ?? new List<IPAVersementRetrait>()).Where(v => v.TypeInfoDepot == TypeInfoDepot.DepotSpecifie);
        }

        private static bool EstEntre(decimal valeur, decimal minimum, decimal maximum)
        {
            // Both bounds are inclusive. Example: with min 0 and max 50, the values 0 and 50 pass
            // and 50.01 fails.
            return valeur >= minimum && valeur <= maximum;
        }

        /// <summary>
        /// The limits go into Parameters in the order given; with none, the list is empty.
        /// IdEpargne links the message to the savings entity.
        /// </summary>
        private static ValidationMessage ObtenirEtatErreur(IPAEpargne epargne, params object[] limites)
        {
            return new ValidationMessage
            {
                EntityId = epargne.IdEpargne,
                EntityType = IPAEntityType.Depot,
                Type = ValidationMessageType.Error,
                Parameters = limites.ToList()
            };
        }
    }
}
