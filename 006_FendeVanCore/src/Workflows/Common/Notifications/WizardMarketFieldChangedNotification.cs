/*
 * Notification that a market field in a wizard changed. It carries the field name, its untyped
 * value, an optional annuity id and the connection id.
 */
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Types;
using ShortBus;

namespace FendeVan.Core.Workflows.Common.Notifications
{
    public class WizardMarketFieldChangedNotification : INotification
    {
        public int? AnnuityId { get; set; }

        public string ConnectionId { get; set; }

        public string FieldName { get; set; }

        public object FieldValue { get; set; }

        /// <summary>
        /// Unlike WizardFieldChangedNotification, this message also names the portfolio and policy
        /// the change belongs to.
        /// </summary>
        public int PortfolioId { get; set; }

        public int PolicyId { get; set; }


    }
}
