/*
 * Carries a single change notice: which entity and policy field changed, its new value, the
 * connection, action and entity kinds, and flags asking for recalculation or validation.
 */
using System.Collections.Generic;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Engines.Notifications
{
    public class BaseNotification
    {
        public BaseNotification()
        {
            // HubInformationList starts empty so callers can add to it directly;
            // AdjustmentMessages is not set here and stays null until assigned.
            HubInformationList = new List<object>();
        }

        public int EntityId { get; set; }
        public int PolicyId { get; set; }
        public string FieldName { get; set; }
        public string ModelFieldName { get; set; }
        public object FieldValue { get; set; }
        public string ConnectionId { get; set; }
        public CommandActionType ActionType { get; set; }
        public EntityAddRemoveType EntityAddRemoveType { get; set; }
        public EntityType EntityType { get; set; }
        public bool ForceRecalc { get; set; }
        public string RecalcLevel { get; set; }
        public bool ForceValidation { get; set; }
        public List<ValidationMessage> AdjustmentMessages { get; set; }
        public List<object> HubInformationList { get; set; }
    }
}
