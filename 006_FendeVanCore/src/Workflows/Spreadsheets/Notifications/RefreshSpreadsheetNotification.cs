/*
 * Notification telling listeners to refresh a policy's spreadsheet after an update.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Spreadsheets.Notifications
{
    public class RefreshSpreadsheetNotification : BaseNotification, INotification
    { }
}
