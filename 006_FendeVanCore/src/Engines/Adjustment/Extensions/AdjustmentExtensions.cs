/*
 * Runs adjustors on entities and hands back their validation results, mostly as unawaited tasks
 * for the caller to await. The extension overloads fetch an IAdjustmentHelper from the static
 * kernel and ask it for adjustors by type and rule-set names. Each adjustor then gets a fresh
 * ValidationContext whose RulesetValidatorSelector limits it to the same rule sets. The static
 * overloads take a ready adjustor list instead. Rule-set names thus pick both which adjustors run
 * and which of their rules run.
 */
using System.Collections;
using System.Linq;
using FluentValidation;
using FendeVan.Core.Infrastructure.Types.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;
using FluentValidation.Internal;
using FluentValidation.Results;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject;

namespace FendeVan.Core.Engines.Adjustment.Extensions
{
    public static class AdjustmentExtensions
    {
        public static List<Task<ValidationResult>> AdjustEntitiesAsync(this IEnumerable entities, string[] ruleSets)
        {
            var asyncAdjusterResults = new List<Task<ValidationResult>>();

            // A null element adds nothing, since the per-entity overload returns an empty list for
            // null.
            foreach (var entity in entities)
            {
                asyncAdjusterResults
                    .AddRange(AdjustEntityAsync(entity, ruleSets));
            }

            return asyncAdjusterResults;
        }

        public static List<Task<ValidationResult>> AdjustEntityAsync<T>(this object entity, string[] ruleSets)
        {
            var asyncAdjusterResults = new List<Task<ValidationResult>>();

            var validationSelector = new RulesetValidatorSelector(ruleSets);

            // Null is checked after the selector is built but before any kernel lookup, so a null
            // entity costs no resolution.
            if (entity == null)
            {
                return asyncAdjusterResults;
            }

            var adjusters = FendeVanStaticKernel.GetInstance<IAdjustmentHelper>().GetEntityAdjustors<T>(ruleSets);
            // AddRange enumerates the Select, so each ValidateAsync call starts here, before any
            // task is awaited.
            asyncAdjusterResults.AddRange(adjusters.Select((adjustor) => adjustor.ValidateAsync(new ValidationContext<object>(entity, new PropertyChain(), validationSelector))));

            return asyncAdjusterResults;
        }

        public static List<Task<ValidationResult>> AdjustEntityAsync(this object entity, string[] ruleSets)
        {
            var asyncAdjusterResults = new List<Task<ValidationResult>>();

            var validationSelector = new RulesetValidatorSelector(ruleSets);

            if (entity == null)
            {
                return asyncAdjusterResults;
            }

            // Adjustors follow the entity's runtime type, unlike the generic overload, which goes
            // by T.
            var adjusters = FendeVanStaticKernel.GetInstance<IAdjustmentHelper>().GetEntityAdjustors(entity.GetType(), ruleSets);
            asyncAdjusterResults.AddRange(adjusters.Select((adjustor) => adjustor.ValidateAsync(new ValidationContext<object>(entity, new PropertyChain(), validationSelector))));

            return asyncAdjusterResults;
        }

        /// <summary>
        /// Runs the given adjustors (the client layer's lists) on the entity, limited by the
        /// selector; a null entity or no adjustors yield no results.
        /// </summary>
        public static List<ValidationResult> AdjustEntity(object entity, IEnumerable<IValidator> adjustors, IValidatorSelector validationSelector)
        {
            if (entity == null || adjustors == null)
            {
                return new List<ValidationResult>();
            }

            // Runs synchronously and returns one result per adjustor, in the adjustors' order.
            return adjustors.Select(adjustor => adjustor.Validate(new ValidationContext<object>(entity, new PropertyChain(), validationSelector))).ToList();
        }

        public static List<Task<ValidationResult>> AdjustEntityAsync(object entity, IEnumerable<IValidator> adjustors, IValidatorSelector validationSelector)
        {
            if (entity == null || adjustors == null)
            {
                return new List<Task<ValidationResult>>();
            }

            return adjustors.Select(adjustor => adjustor.ValidateAsync(new ValidationContext<object>(entity, new PropertyChain(), validationSelector))).ToList();
        }

        public static bool HasAdjustments(this IList<ValidationMessage> validationMessages)
        {
            // True when at least one message is a value change. An empty list gives false, and a
            // null list makes Any throw ArgumentNullException.
            return validationMessages.Any(m => m.Type == ValidationMessageType.ValueChange);
        }
    }
}
