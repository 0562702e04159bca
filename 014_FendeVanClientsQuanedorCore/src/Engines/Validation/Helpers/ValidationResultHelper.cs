/*
 * Collects the failures from FluentValidation results and turns failures that carry a
 * ValidationMessage in their CustomState into messages. The sync and async gatherers return
 * failure lists of the type ConvertToValidationMessages accepts.
 */
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers
{
    public class ValidationResultHelper : IValidationResultHelper
    {
        public List<ValidationMessage> ConvertToValidationMessages(IEnumerable<ValidationFailure> validationErrors)
        {
            var validationMessages = new List<ValidationMessage>();

            // Failures without CustomState are skipped; any CustomState that is not a
            // ValidationMessage makes the cast throw.
            foreach (var failure in validationErrors.Where(v => v.CustomState != null))
            {
                ValidationMessage message = (ValidationMessage)failure.CustomState;
                // The message's Key becomes the failure's error text.
                message.Key = failure.ErrorMessage;
                validationMessages.Add(message);
            }

            return validationMessages;
        }

        public List<ValidationFailure> GetValidationErrors(IEnumerable<ValidationResult> validatorsList)
        {
            var validationErrors = new List<ValidationFailure>();
            // Only invalid results add errors, so all-valid input yields an empty list.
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
            // An empty sequence returns the empty list without awaiting anything.
            if (!validatorsList.Any()) return validationErrors;

            // Every task has finished after this, so the Result reads below do not block; a
            // faulted task makes this await throw.
            await Task.WhenAll(validatorsList);

            foreach (var validatorResponse in validatorsList.Where(v => !v.Result.IsValid))
            {
                validationErrors.AddRange(validatorResponse.Result.Errors);
            }

            return validationErrors;
        }
    }
}
