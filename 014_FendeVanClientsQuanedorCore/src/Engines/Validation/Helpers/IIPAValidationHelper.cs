using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers
{
    /// <summary>
    /// Validates an entity against the given rule sets and returns the resulting messages. Unlike
    /// adjustment, it changes nothing. The async method does the same without blocking and returns
    /// its list when the task completes.
    /// </summary>
    public interface IIPAValidationHelper
    {
        /// <summary>
        /// Valide de façon synchrone l'entité envoyée.
        /// </summary>
        /// <param name="entity">L'entité à valider.</param>
        /// <param name="entityType">Le type de l'entité.</param>
        /// <param name="ruleSetTypes">Ensemble de types de validation, par exemple : Add</param>
        /// <returns>Une liste contenant les messages.</returns>
        List<ValidationMessage> ValidateEntity(object entity, EntityType entityType, params string[] ruleSetTypes);

        Task<List<ValidationMessage>> ValidateEntityAsync(object entity, EntityType entityType, params string[] ruleSetTypes);
    }
}
