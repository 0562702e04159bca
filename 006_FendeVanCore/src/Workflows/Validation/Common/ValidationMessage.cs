using System.Collections.Generic;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Workflows.Validation.Common
{
    /// <summary>
    /// One validation finding, tied to an entity and a field.
    /// </summary>
    public class ValidationMessage
    {
        public string Key { get; set; }
        public List<object> Parameters { get; set; }
        // Message Header.
        public string Header { get; set; }
        // Entity ID
        public int? EntityId { get; set; }
        // Can be used to add any (additional) information about the entity.
        public object EntityInfo { get; set; }
        // Validation group.
        public string ValidationGroup { get; set; }

        // Severity of the validation message (error, warning)
        public ValidationMessageType Type { get; set; }

        public EntityType EntityType { get; set; }

        /// <summary>
        /// Limit values bound to the rule, of any type.
        /// </summary>
        public List<object> Limits { get; set; }

        // Validation Id
        public string ValidationId { get; set; }

        public string FieldName { get; set; }
    }
}
