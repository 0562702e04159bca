using System.Threading.Tasks;
using System.Collections.Generic;
using FluentValidation;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using System;

namespace FendeVan.Core.Engines.Validation.Helpers
{
    /// <summary>
    /// Runs FluentValidation validators for one entity kind, filtered to the named rule sets, and
    /// returns the failures as ValidationMessage items. An empty rule set array selects whatever
    /// the validator runs by default, so callers must name sets to narrow it.
    /// </summary>
    public interface IValidationHelper
    {
        /// <summary>
        /// Get validations by single entity type async
        /// </summary>
        /// <param name="entity">Entity type to be validate</param>
        /// <param name="entityType">Enum entity type</param>
        /// <param name="ruleSetTypes">rule sets to be validate</param>
        Task<List<ValidationMessage>> ValidateEntityAsync(object entity, EntityType entityType, params string[] ruleSetTypes);

        /// <summary>
        /// Get validations by multiple entity types async
        /// </summary>
        /// <param name="entities">Entity types to be validate</param>
        /// <param name="entityType">Enum entity type</param>
        /// <param name="ruleSetTypes">rule sets to be validate</param>
        Task<List<ValidationMessage>> ValidateEntitiesAsync(List<object> entities, EntityType entityType, string[] ruleSetTypes);

        /// <summary>
        /// Get entity validators by entityType and set of rule sets
        /// </summary>
        /// <param name="entityType">Enum entity type</param>
        /// <param name="ruleSetNames">rule sets to be validate</param>
        IEnumerable<IValidator> GetEntityValidators(EntityType entityType, string[] ruleSetNames);

        /// <summary>
        /// Gets entity validators by Type
        /// </summary>
        /// <param name="entityType">Type</param>
        /// <param name="ruleSetNames">rule sets to be validate</param>
        IEnumerable<IValidator> GetEntityValidators(Type entityType, string[] ruleSetNames);
    }
}
