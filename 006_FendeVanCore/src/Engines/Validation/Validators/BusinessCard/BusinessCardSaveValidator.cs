/*
 * Checks that a business card has a first and a last name before it is saved. Each missing name
 * adds its own failure, and any missing name also adds a combined failure. Every failure is tagged
 * with the card's id so its message can be tied back to that card.
 */
using FluentValidation.Results;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using System;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Validation.Validators.BusinessCard
{
    [Bind(BindingName = "BusinessCardSave")]
    public class BusinessCardSaveValidator : BaseValidator<Core.Models.BusinessCard>
    {
        /// <summary>
        /// Declared async but awaits nothing, so it completes synchronously.
        /// </summary>
        public override async Task<ValidationResult> ValidateAsync(Core.Models.BusinessCard businessCard)
        {
            var result = new ValidationResult();

            // For example, a blank first name with a present last name gives two failures: the
            // combined one and the first-name one. Both names blank gives three.
            if (string.IsNullOrWhiteSpace(businessCard.FirstName) || string.IsNullOrWhiteSpace(businessCard.LastName))
            {
                AddValidationFailure(businessCard, "BusinessCardFirstNameAndLastNameRequired", result);
            }

            if (string.IsNullOrWhiteSpace(businessCard.FirstName))
            {
                AddValidationFailure(businessCard, "BusinessCardFirstNameRequired", result);
            }

            if (string.IsNullOrWhiteSpace(businessCard.LastName))
            {
                AddValidationFailure(businessCard, "BusinessCardLastNameRequired", result);
            }

            return result;
        }

        /// <summary>
        /// Every failure uses the property name BusinessCard and the message key as its error
        /// message. The ValidationMessage in CustomState is what the result helper later fills with
        /// that key and property name.
        /// </summary>
        private void AddValidationFailure(Core.Models.BusinessCard businessCard, string message, ValidationResult returnValue)
        {
            var validationFailure = new ValidationFailure("BusinessCard", message)
            {
                CustomState = new ValidationMessage
                {
                    EntityId = businessCard.BusinessCardId,
                    EntityType = EntityType.BusinessCard,
                    Type = ValidationMessageType.Error
                }
            };

            returnValue.Errors.Add(validationFailure);
        }
    }
}
