/*
 * Checks each legal-person entity of a policy in two independent rule sets. Both need nothing but
 * the entity's own fields. Both report under "Entreprise" with an error-level ValidationMessage
 * that points at the entity's id.
 */
using System;
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using ValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    /// <summary>
    /// Valide les entreprises (personnes morales) de la police : la raison sociale doit être
    /// saisie et son type doit être un type connu.
    /// </summary>
    public class EntrepriseValidator : AbstractValidator<IPAEntreprise>, IFendeVanValidator
    {
        public EntrepriseValidator()
        {
            RuleSet(Rules.RuleSetType.EntrepriseRaisonSocialeNomCannotBeEmpty, () =>
            {
                // A name that is null, empty or only whitespace fails.
                RuleFor(e => e)
                    .Must(e => !string.IsNullOrWhiteSpace(e.IPA_RaisonSocialeNom))
                    .WithMessage(Rules.ValidationMessage.EntrepriseRaisonSocialeNomCannotBeEmpty)
                    .OverridePropertyName("Entreprise")
                    .WithState(ObtenirEtatErreur);
            });

            RuleSet(Rules.RuleSetType.EntrepriseTypeRaisonSocialeIsValid, () =>
            {
                // Fails for any value that is not a declared member of TypeRaisonSociale.
                RuleFor(e => e)
                    .Must(e => Enum.IsDefined(typeof(TypeRaisonSociale), e.IPA_TypeRaisonSociale))
                    .WithMessage(Rules.ValidationMessage.EntrepriseTypeRaisonSocialeIsValid)
                    .OverridePropertyName("Entreprise")
                    .WithState(ObtenirEtatErreur);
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

        /// <summary>
        /// Sets no Parameters, so these messages carry no limits.
        /// </summary>
        private ValidationMessage ObtenirEtatErreur(IPAEntreprise entreprise)
        {
            return new ValidationMessage
            {
                EntityId = entreprise.IPA_EntrepriseId,
                EntityType = IPAEntityType.Entreprise,
                Type = ValidationMessageType.Error
            };
        }
    }
}
