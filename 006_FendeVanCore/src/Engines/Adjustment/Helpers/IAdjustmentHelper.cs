/*
 * Contract for finding adjustors for an entity, by EntityType, runtime Type or generic type, and
 * for running them on an entity to get ValidationMessages.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Engines.Adjustment.Helpers
{
    public interface IAdjustmentHelper
    {
        /// <summary>
        /// params lets callers using this interface list rule sets as separate arguments.
        /// </summary>
        Task<List<ValidationMessage>> AdjustEntityAsync(object entity, EntityType entityType, params string[] ruleSetTypes);

        Task<List<ValidationMessage>> AdjustEntityAsync<T>(T entity, string[] ruleSetTypes);

        IEnumerable<IAdjustor> GetEntityAdjustors(EntityType entityType, string[] ruleSetNames);

        IEnumerable<IAdjustor> GetEntityAdjustors(Type entityType, string[] ruleSetNames);

        IEnumerable<IAdjustor> GetEntityAdjustors<T>(string[] ruleSetNames);
    }
}
