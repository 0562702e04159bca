/*
 * Carries state between transaction field updaters. It adds reload and adjusted-value flags and a
 * field value to the base information, and the inherited NotificationRuleSet starts as an empty
 * list.
 */
namespace FendeVan.Core.Workflows.Transactions.Commands.Information
{
    using System.Collections.Generic;

    using FendeVan.Shared.Workflows.Common.Information;

    public class TransactionUpdaterInformation : BaseUpdaterInformation
    {
        public TransactionUpdaterInformation()
        {
            NotificationRuleSet = new List<string>();
        }

        public bool MustReloadAnnuity { get; set; }
        public bool HasFieldValueBeenAdjusted { get; set; }
        public string FieldValue { get; set; }
    }
}
