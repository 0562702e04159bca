using FluentValidation;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    /// <summary>
    /// Valide les items de portfolio pour le produit CI3000 
    /// </summary>
    public class PortfolioValidator : AbstractValidator<Portfolio>, IFendeVanValidator
    {
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public PortfolioValidator()
        {
            RuleSet("PortFolioHasDescriptionValueSave", () =>
            {
                // The rule targets the whole portfolio rather than Description, so
                // OverridePropertyName gives "Case" as the property name reported with the
                // failure.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(PortFolioHasValidDescriptionValueSave)
                    .WithMessage("CaseNameIsEmpty")
                    .OverridePropertyName("Case")
                    .WithState(GetPortfolioValidatorState);
            });

            // Same rule as the plain save rule set, kept under its own name so a "save as" can
            // request it on its own; a change to one rule set is not applied to the other.
            RuleSet("PortFolioHasDescriptionValueSaveAs", () =>
            {
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(PortFolioHasValidDescriptionValueSave)
                    .WithMessage("CaseNameIsEmpty")
                    .OverridePropertyName("Case")
                    .WithState(GetPortfolioValidatorState);
            });
        }

        /// <summary>
        /// Indique si la règle est applicable
        /// </summary>
        /// <returns>True si la règle est applicable</returns>
        public bool IsApplicable()
        {
            return true;
        }

        /// <summary>
        /// Indique si la règle est applicable pour le produit fourni
        /// </summary>
        /// <param name="groupCode">Famille du produit</param>
        /// <param name="productCode">Code du produit</param>
        /// <returns>True si la règle est applicable</returns>
        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            // The group and product codes are ignored, so this validator applies to every product.
            return IsApplicable();
        }

        /// <summary>
        /// Donne les informations de validation du portfolio courant
        /// </summary>
        /// <param name="currentPortfolio">Le portfolio courant</param>
        /// <returns>Un objet serialisable avec les informations de validation</returns>
        private ValidationMessage GetPortfolioValidatorState(Portfolio currentPortfolio)
        {

            // Attached as custom state to every failure, so the error carries the portfolio id and
            // entity type along with the "CaseNameIsEmpty" message, even when the description is
            // too long rather than empty.
            return new ValidationMessage()
            {
                EntityId = currentPortfolio.PortfolioId,
                EntityType = EntityType.Portfolio,
                Type = ValidationMessageType.Error
            };
        }

        /// <summary>
        /// Indique si le porfolio donné n'a pas de valeur correct pour la description 
        /// lors du na se sauvegarde ou de la sauvegarde sous
        /// </summary>
        /// <param name="entite">Le dossier</param>
        /// <returns>Retourne false si le porfolio courant a une description vide ou le caractère max de 100 charactères</returns>
        private bool PortFolioHasValidDescriptionValueSave(Portfolio entite)
        {
            // Whitespace-only descriptions count as empty; the limit is inclusive, so 100
            // characters pass and 101 fail. Length is read only after the null check has passed.
            if (string.IsNullOrWhiteSpace(entite.Name) || entite.Name.Length > 100) return false;

            return true;
        }
    }
}
