/*
 * Turns FluentValidation results into Quanedor validation messages. The two GetValidationErrors
 * methods flatten the failures of the invalid results, taking them either from finished results or
 * from tasks awaited together. ConvertToValidationMessages then maps each failure's custom state
 * to a message whose key is the failure's text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation.Results;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using CoreValidationMessage = FendeVan.Core.Workflows.Validation.Common.ValidationMessage;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers
{
    /// <summary>
    /// Same work as ValidationResultHelper, with the Quanedor validation message: the validators'
    /// states that are core messages are copied into one (entity type matched by name, limits as
    /// parameters).
    /// </summary>
    public class IPAValidationResultHelper : IIPAValidationResultHelper
    {
        public List<ValidationMessage> ConvertToValidationMessages(IEnumerable<ValidationFailure> validationErrors)
        {
            var validationMessages = new List<ValidationMessage>();

            // Failures without CustomState are dropped, so the returned list can be shorter than
            // the input.
            foreach (var failure in validationErrors.Where(v => v.CustomState != null))
            {
                // A state that is already a Quanedor message is reused and modified in place. Any
                // other state is cast to the core message, and the cast throws for any other type.
                var message = failure.CustomState as ValidationMessage ?? Convertir((CoreValidationMessage)failure.CustomState);
                // The key becomes the failure's message, such as the adjust message that an
                // adjustor gave through WithMessage.
                message.Key = failure.ErrorMessage;
                validationMessages.Add(message);
            }

            return validationMessages;
        }

        public List<ValidationFailure> GetValidationErrors(IEnumerable<ValidationResult> validatorsList)
        {
            var validationErrors = new List<ValidationFailure>();
            // Failures keep the order of the results and, within each result, the order of its
            // errors.
            foreach (var validatorResponse in validatorsList.Where(v => !v.IsValid))
            {
                validationErrors.AddRange(validatorResponse.Errors);
            }

            return validationErrors;
        }

        public async Task<List<ValidationFailure>> GetValidationErrorsAsync(
            IEnumerable<Task<ValidationResult>> validatorsList)
        {
            var validationErrors = new List<ValidationFailure>();
            // Listing the tasks once stops a lazily built sequence from being enumerated twice and
            // starting its work again.
            var taches = validatorsList.ToList();
            // With nothing to wait for, an empty list is returned at once.
            if (!taches.Any()) return validationErrors;

            // All validators are awaited together. If any of them faults, the await rethrows and
            // no errors are returned.
            var resultats = await Task.WhenAll(taches);
            foreach (var validatorResponse in resultats.Where(v => !v.IsValid))
            {
                validationErrors.AddRange(validatorResponse.Errors);
            }

            return validationErrors;
        }

        private static ValidationMessage Convertir(CoreValidationMessage message)
        {
            IPAEntityType entityType;
            // The entity type is matched by name, so a core type with no same-named Quanedor value
            // becomes None. Null limits become an empty parameter list.
            return new ValidationMessage
            {
                EntityId = message.EntityId,
                EntityInfo = message.EntityInfo,
                EntityType = Enum.TryParse(message.EntityType.ToString(), out entityType) ? entityType : IPAEntityType.None,
                Type = message.Type,
                ValidationGroup = message.ValidationGroup,
                Parameters = message.Limits ?? new List<object>()
            };
        }
    }
}
