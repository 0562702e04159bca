/*
 * Builds and shows a modal alert describing the outcome of a synchronization. The text is an
 * optional line naming the portfolio, then resource text chosen by the status. It appears under an
 * error title unless the status is Success. The dialog is created on the UI thread through the
 * application dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using VALVIVIO.IPA.Desktop.Constants;
using VALVIVIO.IPA.Desktop.Views;
using VALVIVIO.IPA.Service.Core.Models.Models.Synchronization;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Tools.Interfaces;

namespace VALVIVIO.IPA.Desktop.Helpers
{
    public class DialogHelper : IDialogHelper
    {
        private readonly IResourceTool _resourceTool;

        public DialogHelper(IResourceTool resourceTool)
        {
            _resourceTool = resourceTool;
        }

        /// <summary>
        /// Show a dialog to the user with a specific SynchronizationStatus
        /// </summary>
        /// <param name="syncStatus">The <see cref="SynchronizationStatus"/></param>
        /// <param name="portfolio">The <see cref="IPASyncCaseDisplayInformation"/></param>
        public void DisplayAlertDialog(SynchronizationStatus syncStatus, IPASyncCaseDisplayInformation portfolio, IEnumerable<FendeVan.Core.Models.Messages.Message> messages)
        {
            StringBuilder message = new StringBuilder();
            // A null portfolio just omits the filename line.
            if (portfolio != null)
            {
                message.AppendLine(string.Format(Properties.Resources.synchronisation_filename, portfolio.Description));
            }
            // Every status other than Success keeps this error title.
            string title = Properties.Resources.message_erreur;
            switch (syncStatus)
            {
                case SynchronizationStatus.Success:
                    title = Properties.Resources.synchronisation_titre;
                    // Append rather than AppendLine, so a success message ends without a line
                    // break.
                    message.Append(Properties.Resources.synchronisation_succes);
                    break;
                case SynchronizationStatus.Locked:
                    message.AppendLine(Properties.Resources.synchronisation_conflit_verrouille);
                    break;
                case SynchronizationStatus.OpenForce:
                    message.AppendLine(Properties.Resources.synchronisation_conflit_ouvert);
                    break;
                case SynchronizationStatus.FailToUploadOrShare:
                    message.AppendLine(Properties.Resources.synchronisation_conflit_communication);
                    break;
                case SynchronizationStatus.UploadError:
                    message.AppendLine(Properties.Resources.message_erreur_technique);
                    break;
                case SynchronizationStatus.ErrorUserIsNotAssignedToPortfolio:
                    message.AppendLine(Properties.Resources.synchronisation_conflit_attribution);
                    break;
                case SynchronizationStatus.Declined:
                    // Only Declined uses the messages. A null list throws before any dialog is
                    // shown, while the other statuses ignore the argument.
                    if (messages == null)
                    {
                        throw new ArgumentNullException(nameof(messages));
                    }
                    foreach (FendeVan.Core.Models.Messages.Message declineMessage in messages)
                    {
                        // Each message maps to a resource key built from its description id; for
                        // example, id 12 looks up SyncDeclinedError_12. A key with no resource
                        // yields null, which AppendLine turns into an empty line.
                        message.AppendLine(Properties.Resources.ResourceManager.GetString($"SyncDeclinedError_{declineMessage.MessageDescriptionId}"));
                    }

                    break;
                default:
                    message.AppendLine(Properties.Resources.message_erreur_technique);
                    break;
            }

            // Invoke blocks the calling thread until the UI thread has run the delegate.
            // ShowDialog is modal, so this method returns only after the user closes the alert.
            Application.Current.Dispatcher.Invoke(() =>
            {
                var missingInformation = new AlertDialog(message.ToString(), title, _resourceTool);
                missingInformation.ShowDialog();
            });
        }
    }
}
