/*
 * Describes one validation message: the entity it concerns, a key with its parameters, its type
 * and group, and whether it comes from a calculation.
 */
using System;
using System.Collections.Generic;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common
{
    [Serializable]
    public class ValidationMessage
    {
        public ValidationMessage()
        {
            // Parameters starts as an empty list, so messages without parameters need no null
            // check. EntityType stays 0, which is IPAEntityType.None.
            Parameters = new List<object>();
            EstCalcul = false;
        }

        public int? EntityId { get; set; }

        public object EntityInfo { get; set; }

        public IPAEntityType EntityType { get; set; }

        public string Key { get; set; }

        public List<object> Parameters { get; set; }

        public ValidationMessageType Type { get; set; }

        public bool EstCalcul { get; set; }

        public string ValidationGroup { get; set; }
    }
}
