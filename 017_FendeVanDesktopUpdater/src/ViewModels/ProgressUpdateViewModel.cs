/*
 * Drives the progress window during an install. The constructor builds its own service client,
 * database client and updater provider. ProcessUpdate subscribes to the provider's per-update and
 * completion events, then starts the update for the stored tag. Each per-update event copies the
 * index, total and exception into bindable properties, and completion raises ClosedWindow. Dispose
 * removes both subscriptions and drops the ClosedWindow listeners.
 */
using System;

using FendeVan.Desktop.Updater.Events;
using FendeVan.Desktop.Updater.Providers.Update;

namespace FendeVan.Desktop.Updater.ViewModels
{
    public class ProgressUpdateViewModel : ViewModelBase
    {
        private bool _isBusy;

        private int _currentProgressValue;
        private int _maxProgressValue;

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        public int CurrentProgressValue
        {
            get { return _currentProgressValue; }
            set
            {
                _currentProgressValue = value;
                OnPropertyChanged(nameof(CurrentProgressValue));
            }
        }

        public int MaxProgressValue
        {
            get { return _maxProgressValue; }
            set
            {
                _maxProgressValue = value;
                OnPropertyChanged(nameof(MaxProgressValue));
            }
        }

        private readonly string _applicationTag;

        private readonly IClientUpdaterProvider _clientUpdaterProvider;

        /// <summary>
        /// Holds the exception from the latest per-update event only; a later event without an
        /// error resets it to null.
        /// </summary>
        public Exception Exception { get; set; }

        public event EventHandler ClosedWindow;

        public ProgressUpdateViewModel(string applicationTag, Uri urlSiteUpdate)
        {
            _applicationTag = applicationTag;
            CurrentProgressValue = 0;
            // The view model starts busy, and nothing in this class sets IsBusy back to false.
            IsBusy = true;
            MaxProgressValue = 0;

            var updateServiceClient = new UpdateServiceClient(urlSiteUpdate);
            var updateDatabaseClient = new UpdateDatabaseClient();

            _clientUpdaterProvider = new ClientUpdaterProvider(updateServiceClient, updateDatabaseClient);
        }

        public void ProcessUpdate()
        {
            // Handlers are attached before Update so events raised during that call are seen;
            // calling ProcessUpdate twice subscribes each handler twice.
            _clientUpdaterProvider.UpdatesInstallationCompletedHandler +=
                ClientUpdaterProvider_UpdatesInstallationCompletedHandler;
            _clientUpdaterProvider.UpdateInstalledHandler += ClientUpdaterProvider_UpdateInstalled;
            _clientUpdaterProvider.Update(_applicationTag);
        }

        private void ClientUpdaterProvider_UpdatesInstallationCompletedHandler(object sender,
            UpdatesInstallationCompletedEventArgs arg)
        {
            // Raised with a null sender and null args, so listeners cannot rely on either.
            ClosedWindow?.Invoke(null, null);
        }

        private void ClientUpdaterProvider_UpdateInstalled(object sender, UpdateInstalledEventArgs args)
        {
            // MaxProgressValue stays 0 until the first event arrives; e.g. index 2 with total 5
            // shows 2 of 5.
            CurrentProgressValue = args.UpdateIndex;
            MaxProgressValue = args.TotalUpdateCount;
            Exception = args.Exception;
        }

        /// <summary>
        /// Overrides the base Dispose without calling it, so OnDispose does not run for this class.
        /// </summary>
        public override void Dispose()
        {
            _clientUpdaterProvider.UpdatesInstallationCompletedHandler -=
                ClientUpdaterProvider_UpdatesInstallationCompletedHandler;
            _clientUpdaterProvider.UpdateInstalledHandler -= ClientUpdaterProvider_UpdateInstalled;
            // Clearing ClosedWindow drops every outside subscriber at once.
            ClosedWindow = null;
        }
    }
}
