using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Helpers
{
    /// <summary>
    /// Adjusts an entity, which may change its values, and returns messages for each rule set
    /// applied. Rule set names are passed as strings.
    /// </summary>
    public interface IAdjustmentHelper
    {
        /// <summary>
        /// Ajuste de façon synchrone l'entité envoyée.
        /// </summary>
        /// <param name="entity">L'entité à ajuster.</param>
        /// <param name="entityType">Le type de l'entité.</param>
        /// <param name="ruleSetTypes">Ensemble de types de validation, par exemple : Add</param>
        /// <returns>Une liste contenant les messages.</returns>
        List<ValidationMessage> AdjustEntity(object entity, EntityType entityType, string[] ruleSetTypes);

        /// <summary>
        /// Ajuste de façon asynchrone l'entité envoyée.
        /// </summary>
        /// <param name="entity">L'entité à ajuster.</param>
        /// <param name="entityType">Le type de l'entité.</param>
        /// <param name="ruleSetTypes">Ensemble de types de validation, par exemple : Add</param>
        /// <returns>Une liste contenant les messages.</returns>
        Task<List<ValidationMessage>> AdjustEntityAsync(object entity, EntityType entityType, string[] ruleSetTypes);

    }
}
