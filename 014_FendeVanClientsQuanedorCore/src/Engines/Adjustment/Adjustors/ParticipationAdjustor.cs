/*
 * Adjusts a participation's tax rate to the platform limits through a single rule set,
 * ParticipationTauxImpot. The rule changes the rate in place and reports the change as a failure
 * carrying a value-change state, so callers read the adjustments from the validation result.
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
using ValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;

namespace FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Adjustors
{
    /// <summary>
    /// Ajuste la participation : le taux d'impôt hors des limites de la configuration de la
    /// plateforme est ramené à la limite dépassée, ce qui est rapporté comme changement.
    /// </summary>
    public class ParticipationAdjustor : AbstractValidator<IPAParticipation>, IAdjustor<IPAParticipation>
    {
        private readonly IConfigurationProduit _serviceConfigurationProduit;

        public ParticipationAdjustor(IConfigurationProduit serviceConfigurationProduit)
        {
            _serviceConfigurationProduit = serviceConfigurationProduit;

            RuleSet("ParticipationTauxImpot", () =>
            {
                // The rule targets the whole participation, hence the explicit "Participation"
                // property name on its failure.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(AjusterTauxImpot).WithMessage(AjustmentMessage.AdjustParticipationTauxImpot)
                    .OverridePropertyName("Participation")
                    .WithState(ObtenirEtatAjustement);
            });
        }

        private bool AjusterTauxImpot(IPAParticipation participation)
        {
            // With no policy extension, or no product code on the first one,
            // Rapport.PRODUCT_CODE_PART is used.
            var codePlateforme = participation.IPAPolicyEx?.FirstOrDefault()?.PolicyProductCode ?? Rapport.PRODUCT_CODE_PART;
            // The limits are read from the service on each call and are not kept.
            var configuration = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(codePlateforme).Donnees.IPAConfiguration.IPAParticipation;
            // For example, a rate of 0.60 with limits of 0.10 to 0.50 gives 0.50. When the minimum
            // exceeds the maximum, the maximum wins.
            var taux = Math.Min(Math.Max(participation.TauxImpot, configuration.IPATauxImpotMin), configuration.IPATauxImpotMax);
            // Passing means nothing changed, so no message is produced.
            if (taux == participation.TauxImpot) return true;

            // The rate is changed before false is returned, so the participation is already
            // adjusted when the failure is reported.
            participation.TauxImpot = taux;
            return false;
        }

        /// <summary>
        /// The state has the same shape as the deposit adjustor's, with the participation's id and
        /// entity type.
        /// </summary>
        private static ValidationMessage ObtenirEtatAjustement(IPAParticipation participation)
        {
            return new ValidationMessage
            {
                EntityId = participation.IdParticipation,
                EntityType = IPAEntityType.Participation,
                Type = ValidationMessageType.ValueChange
            };
        }
    }
}
