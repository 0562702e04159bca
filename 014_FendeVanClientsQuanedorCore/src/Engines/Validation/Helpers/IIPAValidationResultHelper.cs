/*
 * Declares a contract for gathering FluentValidation failures from ValidationResult objects,
 * either directly or by awaiting a sequence of validation tasks, and for turning ValidationFailure
 * items into ValidationMessage lists.
 */
using FluentValidation.Results;

using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers
{
    public interface IIPAValidationResultHelper
    {
        List<ValidationMessage> ConvertToValidationMessages(IEnumerable<ValidationFailure> validationErrors);
        List<ValidationFailure> GetValidationErrors(IEnumerable<ValidationResult> validatorsList);

        Task<List<ValidationFailure>> GetValidationErrorsAsync(
            IEnumerable<Task<ValidationResult>> validatorsList);
    }
}
