/*
 * Backs the debug window with three commands. Update calls the provider's Update for the current
 * tag, PublishTestUpdate builds a fixed sample manifest and publishes it, and ClearUpdateHistory
 * calls DeleteAllUpdates on the database client. Each command appends progress lines to Messages,
 * which only ever grows. The constructor creates its own service client, database client and
 * updater provider, and the same database client instance is used both by the provider and by the
 * clear command.
 */
using System;
using System.IO;
using System.Windows.Input;
using FendeVan.Desktop.Updater.Engines.UpdateService;
using FendeVan.Desktop.Updater.Engines.UpdateService.UpdateActions;
using VALVIVIO.IPA.Desktop.Updater.Properties;
using FendeVan.Desktop.Updater.Providers.Update;
using FendeVan.Desktop.Updater.ViewModels.Helpers;
using Environment = System.Environment;

namespace FendeVan.Desktop.Updater.ViewModels
{
    public class DebugViewModel : ViewModelBase
    {
        private string _applicationTag;
        public string ApplicationTag
        {
            get { return _applicationTag; }
            set
            {
                _applicationTag = value;
                OnPropertyChanged(nameof(ApplicationTag));
            }
        }

        private string _messages;

        public string Messages
        {
            get { return _messages; }
            set
            {
                _messages = value;
                OnPropertyChanged(nameof(Messages));
            }
        }

        private readonly RelayCommand _updateCommand;
        private readonly RelayCommand _publishTestUpdateCommand;
        private readonly RelayCommand _clearUpdateHistoryCommand;

        private readonly IUpdateDatabaseClient _updateDatabaseClient;
        private readonly IClientUpdaterProvider _clientUpdaterProvider;

        public ICommand UpdateCommand
        {
            get { return _updateCommand; }
        }

        public ICommand PublishTestUpdateCommand
        {
            get { return _publishTestUpdateCommand; }
        }

        public ICommand ClearUpdateHistoryCommand
        {
            get { return _clearUpdateHistoryCommand; }
        }

        public DebugViewModel(string applicationTag, Uri UrlSiteUpdate)
        {
            var updateServiceClient = new UpdateServiceClient(UrlSiteUpdate);
            _updateDatabaseClient = new UpdateDatabaseClient();
            _clientUpdaterProvider = new ClientUpdaterProvider(updateServiceClient, _updateDatabaseClient);
            // All three commands are always executable, and the command parameter is ignored.
            _updateCommand = new RelayCommand(param => Update(), param => true);
            _publishTestUpdateCommand = new RelayCommand(param => PublishTestUpdate(), param => true);
            _clearUpdateHistoryCommand = new RelayCommand(param => ClearUpdateHistory(), param => true);
            // Sets the field rather than the property, so no change notification fires during
            // construction.
            _applicationTag = applicationTag;
        }

        /// <summary>
        /// The start message is written before the provider is called and the end message after it
        /// returns; if the provider throws, only the start message remains.
        /// </summary>
        public void Update()
        {
            WriteMessage(Resources.miseajour_progress_encours);
            _clientUpdaterProvider.Update(ApplicationTag);
            WriteMessage(Resources.miseajour_progress_complet);
        }

        public void PublishTestUpdate()
        {
            WriteMessage("Publishing new update");
            UpdateManifest updateManifest = BuildTestManifest();
            // Publishes under the path "/update.zip", the same file name SaveManifest gives its
            // zip.
            _clientUpdaterProvider.PublishUpdate(updateManifest, "/update.zip");
            WriteMessage("Publish completed");

        }

        public void ClearUpdateHistory()
        {
            _updateDatabaseClient.DeleteAllUpdates();
            WriteMessage("Update History Cleared");
        }

        private void WriteMessage(string message)
        {
            // Appends the message and a newline to the existing text; on the first call Messages
            // is null, which Format renders as empty.
            Messages = String.Format("{0}{1}{2}", Messages, message, Environment.NewLine);
        }

        /// <summary>
        /// Builds two sample trees. The file tree runs root, then folder BD, then one database file
        /// read from a fixed local path (ReadAllBytes throws if it is absent). The SQL tree runs
        /// root, then a UserDatabaseUpdates group with an empty script, then Action1 holding two
        /// UPDATE statements split by GO.
        /// </summary>
        private static UpdateManifest BuildTestManifest()
        {
            var databaseFileContent = File.ReadAllBytes(@"C:\Quanedor\Calcul_20161118.mdf");
            const string insertText = "\r\nUPDATE [dbo].[tblUpdate] SET [Comment] = 'Updated comment';\r\nGO\r\nUPDATE [dbo].[tblUpdate] SET [Creator] = 'Admin';\r\n";
            var fileAction = new FileUpdateAction
            {
                FileUpdateActionType = FileUpdateAction.FileUpdateActionTypeEnum.AddOrUpdateFolder
            };
            var sqlAction = new SqlUpdateAction();
            var manifest = new UpdateManifest
            {
                FileUpdateAction = fileAction,
                SqlUpdateAction = sqlAction,
            };
            // The manifest is passed to every AddChild call along with the name, the action type
            // and the content.
            fileAction.AddChild("BD", FileUpdateAction.FileUpdateActionTypeEnum.AddOrUpdateFolder, null, manifest);
            fileAction.Children[0].AddChild("Calcul_20161118.mdf", FileUpdateAction.FileUpdateActionTypeEnum.AddOrUpdateFile, databaseFileContent, manifest);

            sqlAction.AddChild("UserDatabaseUpdates", SqlUpdateAction.SqlUpdateDatabaseTargetEnum.UserDatabase, String.Empty, manifest);
            sqlAction.Children[0].AddChild("Action1", SqlUpdateAction.SqlUpdateDatabaseTargetEnum.UserDatabase, insertText, manifest);
            return manifest;
        }
    }
}
