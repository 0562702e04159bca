/*
 * A single shared ValidationResult with no failures; the private constructor leaves Instance as
 * the only one.
 */
using FluentValidation.Results;

namespace FendeVan.Core.Engines.Validation
{
    public class EmptyValidationResult : ValidationResult
    {
        private EmptyValidationResult()
        {
        }

        public static readonly EmptyValidationResult Instance = new EmptyValidationResult();
    }
}
