/*
 * Notification that a wizard field changed. It carries the field's name, its untyped new value,
 * the optional annuity id and the connection id.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Types;
using ShortBus;

namespace FendeVan.Core.Workflows.Common.Notifications
{
    public class WizardFieldChangedNotification : INotification
    {
        public int? AnnuityId { get; set; }

        public string ConnectionId { get; set; }

        public string FieldName { get; set; }

        public object FieldValue { get; set; }
    }
}
