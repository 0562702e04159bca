/*
 * Notification that carries a changed Transaction on top of the members it inherits from
 * BaseNotification.
 */
using System.Collections.Generic;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Transactions.Notifications
{
    public class TransactionFieldChangedNotification : BaseNotification, INotification
    {
        public TransactionFieldChangedNotification()
        {
            // Initialises the inherited HubInformationList to an empty list, so entries can be
            // added right after construction.
            HubInformationList = new List<object>();
        }

        public Transaction Transaction { get; set; }
    }
}
