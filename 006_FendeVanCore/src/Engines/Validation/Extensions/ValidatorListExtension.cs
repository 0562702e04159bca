using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using FluentValidation.Internal;
using FluentValidation.Results;

namespace FendeVan.Core.Engines.Validation.Extensions
{
    /// <summary>
    /// Runs a list of validators the caller already holds on an entity (or on each entity of a
    /// list), under the rule sets the selector picks; a null entity gives no result.
    /// </summary>
    public static class ValidatorListExtension
    {
        public static List<ValidationResult> ValidateEntity<T>(this T entity, IEnumerable<IValidator<T>> validators, IValidatorSelector selector)
        {
            if (entity == null)
            {
                return new List<ValidationResult>();
            }

            return validators.Select(validator => validator.Validate(new ValidationContext<T>(entity, new PropertyChain(), selector))).ToList();
        }

        public static List<Task<ValidationResult>> ValidateEntityAsync<T>(this T entity, IEnumerable<IValidator<T>> validators, IValidatorSelector selector)
        {
            if (entity == null)
            {
                return new List<Task<ValidationResult>>();
            }

            return validators.Select(validator => validator.ValidateAsync(new ValidationContext<T>(entity, new PropertyChain(), selector))).ToList();
        }

        public static List<Task<ValidationResult>> ValidateEntitiesAsync<T>(this IEnumerable<T> entities, IEnumerable<IValidator<T>> validators, IValidatorSelector selector)
        {
            return entities.SelectMany(entity => entity.ValidateEntityAsync(validators, selector)).ToList();
        }
    }
}
