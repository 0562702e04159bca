/*
 * Collects FluentValidation failures from finished or pending validation results and turns them
 * into ValidationMessage objects. Validators place a ValidationMessage in each failure's
 * CustomState. Conversion fills its Key from the error message and its Header from the property
 * name.
 */
using FluentValidation.Results;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Validation.Helpers
{
    [Bind]
    public class ValidationResultHelper : IValidationResultHelper
    {
        public List<ValidationMessage> ConvertToValidationMessages(IEnumerable<ValidationFailure> validationErrors)
        {
            var validationMessages = new List<ValidationMessage>();

            foreach (var validationError in validationErrors)
            {
                // CustomState must hold a ValidationMessage. Another type throws on the cast, and
                // null throws when Key is set. The stored object itself is changed and added to
                // the list.
                var validationMessage = (ValidationMessage)validationError.CustomState;

                validationMessage.Key = validationError.ErrorMessage;
                validationMessage.Header = validationError.PropertyName;

                validationMessages.Add(validationMessage);
            }

            return validationMessages;
        }

        public List<ValidationFailure> GetValidationErrors(IEnumerable<ValidationResult> validatorsList)
        {
            var validationErrors = new List<ValidationFailure>();

            // Only invalid results add failures, so a list of all-valid results gives an empty
            // list.
            foreach (var validator in validatorsList.Where(v => !v.IsValid))
            {
                validationErrors.AddRange(validator.Errors);
            }

            return validationErrors;
        }

        public async Task<List<ValidationFailure>> GetValidationErrorsAsync(IEnumerable<Task<ValidationResult>> validatorsList)
        {
            var validationErrors = new List<ValidationFailure>();

            // An empty sequence returns an empty list without awaiting anything.
            if (!validatorsList.Any())
                return validationErrors;

            // wait all validations complete
            await Task.WhenAll(validatorsList);

            // After WhenAll, reading Result does not block. If any task faulted, the await above
            // has already thrown, so only completed results reach this loop.
            foreach (var task in validatorsList.Where(v => !v.Result.IsValid))
            {
                validationErrors.AddRange(task.Result.Errors);
            }

            return validationErrors;
        }
    }
}
