using System.Collections.Generic;
using System.Threading.Tasks;
using FluentValidation.Results;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Engines.Validation.Helpers
{
    /// <summary>
    /// Turns FluentValidation results into the app's ValidationMessage form. The async overload
    /// awaits every validator task before it flattens the failures into one list.
    /// </summary>
    public interface IValidationResultHelper
    {
        /// <summary>
        /// Convert ValidationResult to generic ValidationMessage
        /// </summary>
        /// <param name="validationErrors">ValidationResult</param>
        List<ValidationMessage> ConvertToValidationMessages(IEnumerable<ValidationFailure> validationErrors);

        /// <summary>
        /// Gets validation errors in collection
        /// </summary>
        /// <param name="validatorsList">Entity validators</param>
        List<ValidationFailure> GetValidationErrors(IEnumerable<ValidationResult> validatorsList);

        /// <summary>
        /// Gets validation errors in collection async
        /// </summary>
        /// <param name="validatorsList">Entity validators</param>
        Task<List<ValidationFailure>> GetValidationErrorsAsync(IEnumerable<Task<ValidationResult>> validatorsList);
    }
}
