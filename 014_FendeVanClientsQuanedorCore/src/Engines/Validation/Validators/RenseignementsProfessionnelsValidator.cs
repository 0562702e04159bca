/*
 * Validates a RenseignementProfessionnel through two named rule sets. The first checks the
 * employment situation against the list of values configured for the policy's platform, which it
 * fetches through IConfigurationProduit. The second rejects employment insurance coverage when no
 * employment situation is given. In FluentValidation, rules inside a RuleSet run only when the
 * caller selects that rule set by name. Both rules validate the whole object, report under the
 * property name "RenseignementProfessionnel" and attach an error ValidationMessage that identifies
 * the entity.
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
using ValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    /// <summary>
    /// Valide les renseignements professionnels (plateforme invalidité) : la situation d'emploi
    /// doit être une des valeurs de la configuration de la plateforme, et l'assurance emploi ne
    /// se déclare qu'avec une situation d'emploi.
    /// </summary>
    public class RenseignementsProfessionnelsValidator : AbstractValidator<RenseignementProfessionnel>, IFendeVanValidator
    {
        private readonly IConfigurationProduit _serviceConfigurationProduit;

        public RenseignementsProfessionnelsValidator(IConfigurationProduit serviceConfigurationProduit)
        {
            _serviceConfigurationProduit = serviceConfigurationProduit;

            // A null situation fails this rule set even when no insurance is declared.
            RuleSet(Rules.RuleSetType.ValiderSituationEmploi, () =>
            {
                RuleFor(r => r)
                    .Must(SituationEmploiValide)
                    .WithMessage(Rules.ValidationMessage.ValiderSituationEmploi)
                    .OverridePropertyName("RenseignementProfessionnel")
                    .WithState(ObtenirEtatErreur);
            });

            RuleSet(Rules.RuleSetType.ValiderSituationEmploiVSAssuranceEmploi, () =>
            {
                RuleFor(r => r)
                    .Must(r => r.CouvertAssuranceEmploi != true || r.SituationEmploi != null)
                    .WithMessage(Rules.ValidationMessage.ValiderSituationEmploiVSAssuranceEmploi)
                    .OverridePropertyName("RenseignementProfessionnel")
                    .WithState(ObtenirEtatErreur);
            });
        }

        public bool IsApplicable()
        {
            return true;
        }

        /// <summary>
        /// The group and product codes are ignored, so this validator applies to every product.
        /// </summary>
        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            return IsApplicable();
        }

        private bool SituationEmploiValide(RenseignementProfessionnel renseignement)
        {
            if (renseignement.SituationEmploi == null)
            {
                return false;
            }

            // The platform code is the PolicyProductCode of the first IPAPolicyEx. It falls back
            // to Rapport.PRODUCT_CODE_INVL when the list is null or empty, or when that first code
            // is null.
            var codePlateforme = renseignement.IPAPolicyEx?.FirstOrDefault()?.PolicyProductCode ?? Rapport.PRODUCT_CODE_INVL;
            var valeurs = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(codePlateforme).Donnees.IPAListeValeursSituationEmploi;
            // Passes only when some configured value's Attributes.valeur equals the situation, so
            // an empty configured list rejects every situation.
            return valeurs.Any(v => v.Attributes.valeur == renseignement.SituationEmploi);
        }

        /// <summary>
        /// Shared by both rule sets, so each failure points back to this entity's id and type as an
        /// error.
        /// </summary>
        private static ValidationMessage ObtenirEtatErreur(RenseignementProfessionnel renseignement)
        {
            return new ValidationMessage
            {
                EntityId = renseignement.IdRenseignementProfessionnel,
                EntityType = IPAEntityType.RenseignementProfessionnel,
                Type = ValidationMessageType.Error
            };
        }
    }
}
