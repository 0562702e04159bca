using System.Collections.Generic;

using VALVIVIO.IPA.Service.Core.Models.Models.Synchronization;

using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Messages;

namespace VALVIVIO.IPA.Desktop.Helpers
{
    /// <summary>
    /// Interface for the dialog helper.
    /// </summary>
    public interface IDialogHelper
    {
        /// <summary>
        ///     Displays an alert dialog
        /// </summary>
        /// <param name="syncStatus"><see cref="SynchronizationStatus"/> result for the execution of the command.</param>
        /// <param name="portfolio">Optional <see cref="IPASyncCaseDisplayInformation"/>.</param>
        /// <param name="messages">Optional pair of error/warning <see cref="Message"/>.</param>
        void DisplayAlertDialog(SynchronizationStatus syncStatus, IPASyncCaseDisplayInformation portfolio = null, IEnumerable<Message> messages = null);
    }
}
