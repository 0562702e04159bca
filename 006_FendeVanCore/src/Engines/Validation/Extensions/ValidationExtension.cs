/*
 * Runs the validators registered for an entity's runtime type under the given rule sets and hands
 * back their pending results, and HasErrors reports whether collected messages include an error.
 * Validators come from IValidationHelper, which is resolved through FendeVanStaticKernel on every
 * call.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using FluentValidation.Internal;
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject;

namespace FendeVan.Core.Engines.Validation.Extensions
{
    public static class ValidationExtension
    {
        /// <summary>
        /// Flattens the per-entity task lists in enumeration order. A null entry adds nothing, and
        /// the tasks are returned without being awaited, so the caller must await them.
        /// </summary>
        public static List<Task<ValidationResult>> ValidateEntitiesAsync(this IEnumerable entities, string[] ruleSets)
        {
            var asyncResults = new List<Task<ValidationResult>>();

            foreach (var entity in entities)
            {
                asyncResults.AddRange(ValidateEntityAsync(entity, ruleSets));
            }

            return asyncResults;
        }

        public static List<Task<ValidationResult>> ValidateEntityAsync(this object entity, params string[] ruleSets)
        {
            var asyncResults = new List<Task<ValidationResult>>();

            // One selector built from ruleSets is shared by every validation context created for
            // this entity.
            var selector = new RulesetValidatorSelector(ruleSets);

            if (entity != null)
            {
                var validationHelper = FendeVanStaticKernel.GetInstance<IValidationHelper>();
                var validators = validationHelper.GetEntityValidators(entity.GetType(), ruleSets);
                asyncResults.AddRange(validators.Select(validator => validator.ValidateAsync(new ValidationContext<object>(entity, new PropertyChain(), selector))));
            }

            return asyncResults;
        }

        public static bool HasErrors(this IList<ValidationMessage> validationMessages)
        {
            // True when at least one message has type Error; an empty list gives false.
            return validationMessages.Any(m => m.Type == ValidationMessageType.Error);
        }
    }
}
