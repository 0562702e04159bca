/*
 * Adjusts a savings deposit to the platform configuration of its product code. The constructor
 * registers each adjustment as its own named rule set through Regle. Running a rule set clamps the
 * value in place and, only when the value moved, yields a failure that carries the adjust message
 * and a value-change state. The limits are fetched from the configuration service every time a
 * rule reads them.
 */
using System;
using System.Linq;
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Engines.Adjustment;
using FendeVan.Core.Infrastructure.Types.Enums;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using ConfigurationEpargne = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions.IPAEpargne;
using ValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;

namespace FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Adjustors
{
    /// <summary>
    /// Ajuste l'épargne (dépôt) de la Vie universelle : chaque règle ramène une valeur hors des
    /// limites de la configuration de la plateforme à la limite dépassée et ne retourne faux que
    /// lorsqu'elle a changé la valeur, ce qui rapporte le changement.
    /// </summary>
    public class DepotAdjustor : AbstractValidator<IPAEpargne>, IAdjustor<IPAEpargne>
    {
        /// <summary>
        /// This service supplies the platform configuration from which Configuration takes the
        /// savings limits.
        /// </summary>
        private readonly IConfigurationProduit _serviceConfigurationProduit;

        public DepotAdjustor(IConfigurationProduit serviceConfigurationProduit)
        {
            _serviceConfigurationProduit = serviceConfigurationProduit;

            Regle("LimitesMontantDepotVU", AjustmentMessage.AdjustHorsLimitesMontantDepotVU, e =>
            {
                // An unspecified amount is left alone and passes.
                if (e.MontantSpecifie == null) return true;
                // For example, an amount of 50 with limits of 100 to 1000 becomes 100, and Changer
                // sets it and returns false.
                var montant = Borner(e.MontantSpecifie.Value, Configuration(e).IPAMontantDepotMin, Configuration(e).IPAMontantDepotMax);
                return Changer(montant, e.MontantSpecifie.Value, v => e.MontantSpecifie = v);
            });

            Regle("LimitesDureeDepotVU", AjustmentMessage.AdjustHorsLimitesDureeDepotVU, e =>
            {
                // The duration is only ever raised to the minimum: 3 with a minimum of 5 becomes
                // 5, and a large duration is kept as is.
                if (e.DureeDepot == null || e.DureeDepot >= Configuration(e).IPADureeMin) return true;
                e.DureeDepot = Configuration(e).IPADureeMin;
                return false;
            });

            // The tax rate, transit account rate and initial yield are passed without a null
            // check, so they are always clamped.
            Regle("DepotTauxImpot", AjustmentMessage.AdjustDepotMinMaxTauxImpotFinal,
                e => Changer(Borner(e.TauxImpot, Configuration(e).IPATauxImpotMin, Configuration(e).IPATauxImpotMax), e.TauxImpot, v => e.TauxImpot = v));

            Regle("DepotCompteTransitoire", AjustmentMessage.AdjustDepotCompteTransitoire,
                e => Changer(Borner(e.TauxCompteTransitoire, Configuration(e).IPATauxCompteTransitMin, Configuration(e).IPATauxCompteTransitMax), e.TauxCompteTransitoire, v => e.TauxCompteTransitoire = v));

            Regle("DepotRendementNetInitial", AjustmentMessage.AdjustDepotRendementInitial,
                e => Changer(Borner(e.TauxRendementInitial, Configuration(e).IPATauxRendementMin, Configuration(e).IPATauxRendementMax), e.TauxRendementInitial, v => e.TauxRendementInitial = v));

            Regle("DepotDureeRendement", AjustmentMessage.AdjustDepotDureeRendement, e =>
            {
                // A negative yield duration is set to zero; there is no upper bound.
                if (e.TauxRendementDuree >= 0) return true;
                e.TauxRendementDuree = 0;
                return false;
            });

            Regle("DepotMinMaxTauxRendementFinal", AjustmentMessage.AdjustDepotMinMaxTauxRendementFinal, e =>
            {
                // The final yield is optional and is clamped to the same yield limits as the
                // initial yield.
                if (e.TauxRendementFinal == null) return true;
                return Changer(Borner(e.TauxRendementFinal.Value, Configuration(e).IPATauxRendementMin, Configuration(e).IPATauxRendementMax), e.TauxRendementFinal.Value, v => e.TauxRendementFinal = v);
            });
        }

        /// <summary>
        /// All the rules share this shape so that a caller can select each one by name.
        /// FluentValidation runs the rules inside a rule set only when that set is requested.
        /// </summary>
        private void Regle(string ruleSet, string message, Func<IPAEpargne, bool> ajustement)
        {
            RuleSet(ruleSet, () =>
            {
                // The rule targets the whole deposit, so its property name is set explicitly. The
                // attached state is what the validation result helper turns into a message.
                RuleFor(e => e)
                    .Cascade(CascadeMode.Continue)
                    .Must(ajustement).WithMessage(message)
                    .OverridePropertyName("Depot")
                    .WithState(ObtenirEtatAjustement);
            });
        }

        private ConfigurationEpargne Configuration(IPAEpargne epargne)
        {
            // With no policy extension, or no product code on the first one,
            // Rapport.PRODUCT_CODE_VU is used.
            var codePlateforme = epargne.IPAPolicyEx?.FirstOrDefault()?.PolicyProductCode ?? Rapport.PRODUCT_CODE_VU;
            return _serviceConfigurationProduit.ObtenirConfigurationPlateforme(codePlateforme).Donnees.IPAConfiguration.IPAEpargne;
        }

        /// <summary>
        /// Max is applied first and Min second, so a value below the minimum takes the minimum and
        /// one above the maximum takes the maximum. When the minimum exceeds the maximum, the
        /// maximum wins.
        /// </summary>
        private static decimal Borner(decimal valeur, decimal minimum, decimal maximum)
        {
            return Math.Min(Math.Max(valeur, minimum), maximum);
        }

        /// <summary>
        /// It returns true when the value is already within the limits, so the Must passes.
        /// Otherwise the setter runs first, and false reports the change.
        /// </summary>
        private static bool Changer(decimal nouvelleValeur, decimal valeur, Action<decimal> affecter)
        {
            if (nouvelleValeur == valeur) return true;
            affecter(nouvelleValeur);
            return false;
        }

        /// <summary>
        /// Every failure carries the deposit's id and the value-change type, whichever rule
        /// produced it.
        /// </summary>
        private static ValidationMessage ObtenirEtatAjustement(IPAEpargne epargne)
        {
            return new ValidationMessage
            {
                EntityId = epargne.IdEpargne,
                EntityType = IPAEntityType.Depot,
                Type = ValidationMessageType.ValueChange
            };
        }
    }
}
