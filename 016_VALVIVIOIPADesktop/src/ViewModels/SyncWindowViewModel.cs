/*
 * Builds and drives a two-sided sync list that pairs local cases with their server copies so the
 * user can push or pull them. LoadCases fetches both sides, filters and pairs them into SyncRow
 * objects, and then sorts them by date. It publishes LocalCases and RemoteCases as two lists in
 * the same row order. Each sync command sends the checked cases one at a time, removes the rows
 * that succeed and rebuilds both lists. IsBusy is set around each dispatcher-run load or sync, and
 * every setter re-raises CanExecute so commands stay disabled while work is in progress.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VALVIVIO.IPA.Desktop.Helpers;
using System.Security;
using System.Windows;
using System;
using System.Windows.Input;
using VALVIVIO.IPA.Desktop.ViewModels.Helper;
using System.Linq;
using Common.Logging;
using Ninject;
using ShortBus;
using VALVIVIO.IPA.Desktop.Views;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Desktop.CoreNew.Exceptions;
using FendeVan.Desktop.CoreNew.Providers.Synchronization;
using VALVIVIO.IPA.Service.Core.Models.Models.Synchronization;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Response;
using Status = VALVIVIO.IPA.Service.Core.Models.Models.Synchronization.Status;

namespace VALVIVIO.IPA.Desktop.ViewModels
{

    /// <summary>
    ///   Classe du viewModel principal de la fenêtre
    /// </summary>
    public class SyncWindowViewModel : ViewModelBase, ISyncWindowViewModel, IDisposable
    {
        private RelayCommand _refreshListCommand;
        /// <summary>
        /// Master list of paired rows. LocalCases and RemoteCases are only projections of it,
        /// rebuilt after each load or sync, so row removal must happen here to take effect in the
        /// view.
        /// </summary>
        private List<SyncRow> _syncRows;
        private readonly ISynchronizationProvider _synchronizationProvider;
        private bool _isBusy;
        private readonly IResourceTool _resourceTool;
        private readonly IDialogHelper _dialogHelper;
        private bool _remoteIsChecked;
        private bool _localIsChecked;
        private RelayCommand _syncToLocalCommand;
        private RelayCommand _syncToServerCommand;
        private RelayCommand _checkAllRemoteCommand;
        private RelayCommand _checkAllLocalCommand;
        /// <summary>
        /// Starts as an empty sequence rather than null, so CanCheckAllLocal and CanSyncToServer
        /// can count it before the first load completes.
        /// </summary>
        private IEnumerable<IPASyncCaseDisplayInformation> _localCases = Enumerable.Empty<IPASyncCaseDisplayInformation>();
        private IEnumerable<IPASyncCaseDisplayInformation> _remoteCases = Enumerable.Empty<IPASyncCaseDisplayInformation>();
        private readonly ILog _log = LogManager.GetLogger<SyncWindowViewModel>();

        public IEnumerable<IPASyncCaseDisplayInformation> LocalCases
        {
            get { return _localCases; }
            set
            {
                _localCases = value;
                // CanCheckAllLocal is computed from this list, so the view is told it changed
                // whenever the list is replaced.
                OnPropertyChanged("LocalCases");
                OnPropertyChanged("CanCheckAllLocal");
            }
        }

        public IEnumerable<IPASyncCaseDisplayInformation> RemoteCases
        {
            get { return _remoteCases; }
            set
            {
                _remoteCases = value;
                OnPropertyChanged("RemoteCases");
                OnPropertyChanged("CanCheckAllRemote");
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                // Every command's CanExecute depends on IsBusy, so each one is re-queried here.
                // The null checks are needed because the commands are created lazily by their
                // getters and may not exist yet.
                _isBusy = value;
                OnPropertyChanged("IsBusy");
                OnPropertyChanged("CanRefresh");
                if (_refreshListCommand != null)
                    _refreshListCommand.RaiseCanExecuteChanged();
                if (_syncToLocalCommand != null)
                    _syncToLocalCommand.RaiseCanExecuteChanged();
                if (_syncToServerCommand != null)
                    _syncToServerCommand.RaiseCanExecuteChanged();
                if (_checkAllLocalCommand != null)
                    _checkAllLocalCommand.RaiseCanExecuteChanged();
                if (_checkAllRemoteCommand != null)
                    _checkAllRemoteCommand.RaiseCanExecuteChanged();
            }
        }

        public bool RemoteIsChecked
        {
            get { return _remoteIsChecked; }
            set
            {
                _remoteIsChecked = value;
                OnPropertyChanged("RemoteIsChecked");
            }
        }

        public bool LocalIsChecked
        {
            get { return _localIsChecked; }
            set
            {
                _localIsChecked = value;
                OnPropertyChanged("LocalIsChecked");
            }
        }

        public SyncWindowViewModel()
        {
            // Takes the first kernel registered with the resolver and pulls the provider, resource
            // tool and dialog helper from it.
            var kernel = DependencyResolver.Current.GetInstances<IKernel>().FirstOrDefault();
            _synchronizationProvider = kernel.TryGet<ISynchronizationProvider>();
            _resourceTool = kernel.TryGet<IResourceTool>();
            _dialogHelper = kernel.TryGet<IDialogHelper>();
            _syncRows = new List<SyncRow>();

            // Busy is raised before loading starts so that refresh, sync and check-all stay
            // disabled. It is cleared only after LoadCases has completed inside the dispatcher
            // lambda.
            IsBusy = true;
            Application.Current.Dispatcher.Invoke(async () =>
                {
                    await LoadCases();
                    IsBusy = false;
                });
        }

        private async Task LoadCases()
        {
            try
            {
                // The existing list is reused and emptied, so rows from an earlier load never mix
                // with the new ones.
                _syncRows.Clear();

                IList<IPASyncCaseDisplayInformation> localCases = await _synchronizationProvider.GetAllLocalCases();
                IList<IPASyncCaseDisplayInformation> remoteCases = null;
                try
                {
                    // Remote cases are fetched in a separate try so that a security failure can
                    // show the token message and shut the application down. Any other failure
                    // reaches the outer catch.
                    remoteCases = await _synchronizationProvider.GetAllRemoteCases();
                }
                catch (SecurityException)
                {
                    MessageBox.Show(Properties.Resources.jeton_hard, Properties.Resources.message_erreur, MessageBoxButton.OK, MessageBoxImage.Error);
                    App.Shutdown(true);
                    Application.Current.Shutdown();
                }

                // Keep local cases never pushed (no ServerCaseId), those whose server copy is no
                // longer listed, and those whose server copy is listed with an empty IdParcours.
                // Any other local case linked to the server is dropped from the comparison.
                localCases = localCases.Where(c => !c.ServerCaseId.HasValue
                    || remoteCases.All(r => r.ServerCaseId != c.ServerCaseId)
                    || remoteCases.Any(r => string.IsNullOrEmpty(r.IdParcours) && r.ServerCaseId == c.ServerCaseId && r.ServerCaseId.HasValue)).ToList();
                // Remote cases with a non-empty IdParcours are dropped from the comparison here,
                // so they never appear in either column.
                remoteCases = remoteCases.Where(r => string.IsNullOrEmpty(r.IdParcours)).ToList();

                // Pairs each kept local case with its server copy. When both modified dates are
                // equal, no row is added, so cases that are already in step are hidden. For
                // example, local 10:00 and remote 11:00 gives remote Recent, local Old and a row
                // dated 11:00.
                foreach (var localCase in localCases.Where(c => c.ServerCaseId.HasValue
                    && remoteCases.Any(r => r.ServerCaseId == c.ServerCaseId && r.ServerCaseId.HasValue)))
                {
                    var remote = remoteCases.First(c => c.ServerCaseId == localCase.ServerCaseId);
                    // Ownership is copied from the server copy so that the local side of the row
                    // carries it too. SyncRemoteToLocal and SyncLocalToRemote check both sides.
                    localCase.IsOwner = remote.IsOwner;

                    // A case owned by someone else is shown as Disabled next to a spacer. Its
                    // IsOwner is false, so the sync methods and the check-all commands leave it
                    // alone.
                    if (!remote.IsOwner)
                    {
                        localCase.Status = Status.Disabled;
                        _syncRows.Add(new SyncRow
                        {
                            Local = localCase,
                            Remote = new IPASyncCaseDisplayInformation { IsSpacer = true },
                            ModifiedDate = localCase.ModifiedDate
                        });
                    }
                    else if (!remote.ModifiedDate.Equals(localCase.ModifiedDate))
                    {
                        DateTime modDate;
                        // The newer side becomes Recent and the other Old. The row is sorted
                        // by the newer of the two dates.
                        if (remote.ModifiedDate > localCase.ModifiedDate)
                        {
                            modDate = remote.ModifiedDate;
                            remote.Status = Status.Recent;
                            localCase.Status = Status.Old;
                        }
                        else
                        {
                            modDate = localCase.ModifiedDate;
                            remote.Status = Status.Old;
                            localCase.Status = Status.Recent;
                        }
                        _syncRows.Add(new SyncRow { Local = localCase, Remote = remote, ModifiedDate = modDate });
                    }
                }

                // A local case still pointing at a server id that is absent from the filtered
                // remote list has its link cleared on the display object. The next step then shows
                // it as local-only.
                foreach (var localCase in localCases.Where(c => !c.IsSpacer && c.ServerCaseId.HasValue
                    && remoteCases.All(r => r.ServerCaseId != c.ServerCaseId)))
                {
                    localCase.ServerCaseId = null;
                }

                // Local-only rows get an owning spacer on the remote side, so the ownership check
                // in SyncLocalToRemote lets them be pushed.
                _syncRows.AddRange(localCases.Where(c => !c.ServerCaseId.HasValue).Select(r => new SyncRow
                {
                    Local = r,
                    Remote = new IPASyncCaseDisplayInformation { IsSpacer = true, IsOwner = true },
                    ModifiedDate = r.ModifiedDate
                }));

                // Adds a row for each owned server case that no local case refers to. A server
                // case owned by someone else with no local copy is not listed at all.
                _syncRows.AddRange(remoteCases.Where(c => localCases.All(l => l.ServerCaseId != c.ServerCaseId) && c.IsOwner).Select(r => new SyncRow
                {
                    Local = new IPASyncCaseDisplayInformation { IsSpacer = true, IsOwner = true },
                    Remote = r,
                    ModifiedDate = r.ModifiedDate
                }));

                // Newest first. Both projections are taken from this one ordered list, so item i
                // of LocalCases and item i of RemoteCases always belong to the same row.
                _syncRows = _syncRows.OrderByDescending(r => r.ModifiedDate).ToList();
                LocalCases = _syncRows.Select(c => c.Local).ToList();
                RemoteCases = _syncRows.Select(c => c.Remote).ToList();
            }
            catch (Exception ex)
            {
                // A communication failure gets its own alert status. Any other exception,
                // including one from the provider, is reported as a generic error and leaves the
                // previous lists in place.
                if (ex is CommunicationException)
                    _dialogHelper.DisplayAlertDialog(SynchronizationStatus.CommunicationError, null, null);
                else
                    _dialogHelper.DisplayAlertDialog(SynchronizationStatus.Error, null, null);
            }
        }

        private async Task SaveCasesLocally()
        {
            var hasAtLeastOneSuccessfulCaseSynced = false;
            // Only checked, owned, non-spacer server entries are pulled. Spacers and Disabled rows
            // are filtered out here, even if check-all ticked them.
            var displayInformations = RemoteCases.Where(display => display != null && !display.IsSpacer && display.IsOwner && display.IsChecked).ToList();

            foreach (var displayInformation in displayInformations)
            {
                // The row is matched by PortfolioId on its non-spacer remote side. An entry with
                // no matching row is skipped silently.
                var row = _syncRows.FirstOrDefault(r => !r.Remote.IsSpacer && r.Remote.PortfolioId == displayInformation.PortfolioId);
                if (row == null)
                    continue;

                // The checkbox is cleared before the attempt, so a failed or declined case comes
                // back unchecked too.
                row.Remote.IsChecked = false;
                var syncRemoteToLocalSuccessfully = await SyncRemoteToLocal(row, displayInformation.ServerCaseId, false);
                if (syncRemoteToLocalSuccessfully)
                    hasAtLeastOneSuccessfulCaseSynced = true;
            }

            // Rows removed by successful syncs disappear from both columns once the lists are
            // rebuilt. The success alert is shown only if at least one case went through, while
            // failures have already shown their own alerts.
            UpdatedSyncRows();

            if (hasAtLeastOneSuccessfulCaseSynced)
                _dialogHelper.DisplayAlertDialog(SynchronizationStatus.Success, null, null);
        }

        private async Task SaveCasesRemotely()
        {
            var hasAtLeastOneSuccessfulCaseSynced = false;
            // Mirrors SaveCasesLocally for the local column: only checked, owned, non-spacer local
            // entries are pushed.
            var displayInformations = LocalCases.Where(display => display != null && !display.IsSpacer && display.IsOwner && display.IsChecked).ToList();

            foreach (var displayInformation in displayInformations)
            {
                // The match is on PortfolioId of the non-spacer local side, which
                // SyncLocalToRemote then sends as the case identifier.
                var row = _syncRows.FirstOrDefault(r => !r.Local.IsSpacer && r.Local.PortfolioId == displayInformation.PortfolioId);
                if (row == null)
                    continue;

                row.Local.IsChecked = false;
                var syncLocalToRemoteSuccessfully = await SyncLocalToRemote(row, false);
                if (syncLocalToRemoteSuccessfully)
                    hasAtLeastOneSuccessfulCaseSynced = true;
            }

            UpdatedSyncRows();

            if (hasAtLeastOneSuccessfulCaseSynced)
                _dialogHelper.DisplayAlertDialog(SynchronizationStatus.Success, null, null);
        }

        /// <summary>
        /// Re-sorts and re-projects the rows without fetching anything. This is why a sync shows
        /// its result without a server round trip.
        /// </summary>
        private void UpdatedSyncRows()
        {
            _syncRows = _syncRows.OrderByDescending(r => r.ModifiedDate).ToList();
            LocalCases = _syncRows.Select(c => c.Local).ToList();
            RemoteCases = _syncRows.Select(c => c.Remote).ToList();
        }

        /// <summary>
        /// Returns true only when the server copy was fetched successfully, in which case the row
        /// is removed from _syncRows. Each refusal, dialog cancellation or error returns false.
        /// </summary>
        private async Task<bool> SyncRemoteToLocal(SyncRow row, int? serverCaseId, bool forceSync = false)
        {
            if (!row.Remote.IsOwner || !row.Local.IsOwner)
                return false;

            // Conflict prompts apply only when a real local copy exists. A spacer local side means
            // nothing would be overwritten, and forceSync skips the prompts.
            if (!forceSync && !row.Local.IsSpacer)
            {
                bool? dialogResult = null;
                // The first prompt is for a local copy that is newer than the server one. The
                // second is for a local copy edited since its last sync. Only an explicit false
                // result aborts; no dialog or a true result continues.
                if (row.Local.ModifiedDate > row.Remote.ModifiedDate)
                {
                    // The dialog is created through the dispatcher so that it opens on the UI
                    // thread, and its ShowDialog result is awaited.
                    dialogResult = await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        var dialog = new ConfirmationDialog(Properties.Resources.synchronisation_conflit_message_local, Properties.Resources.synchronisation_conflit_titre, _resourceTool);
                        return dialog.ShowDialog();
                    });
                }
                else if (row.Local.SynchronizationDate < row.Local.ModifiedDate)
                {
                    dialogResult = await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        var dialog = new ConfirmationDialog(Properties.Resources.synchronisation_conflit_message_serveur, Properties.Resources.synchronisation_conflit_titre, _resourceTool);
                        return dialog.ShowDialog();
                    });
                }

                if (dialogResult.HasValue && !dialogResult.Value)
                    return false;
            }

            // Starts from a default response so that the missing-id branch can mark it as an error
            // and share the failure handling below.
            var response = new SynchronizationProviderResponse();
            if (serverCaseId.HasValue)
            {
                try
                {
                    response = await _synchronizationProvider.GetRemoteCase(serverCaseId.Value);
                }
                catch (SecurityException)
                {
                    MessageBox.Show(Properties.Resources.jeton_hard, Properties.Resources.message_erreur, MessageBoxButton.OK, MessageBoxImage.Error);
                    App.Shutdown(true);
                }
            }
            else
            {
                _log.ErrorFormat("Could not sync remote case (id: {0}). The CaseServerId is null.", row.Local.PortfolioId);
                response.SyncStatus = SynchronizationStatus.Error;
            }

            // Any non-success status shows an alert for the remote entry with the provider's
            // messages, and the row stays in the list.
            if (response.SyncStatus != SynchronizationStatus.Success)
            {
                _dialogHelper.DisplayAlertDialog(response.SyncStatus, row.Remote, response.Messages);
                return false;
            }

            _syncRows.Remove(row);
            return true;
        }

        /// <summary>
        /// Same flow as SyncRemoteToLocal in the other direction: ownership check, conflict
        /// prompts, then upload by the local PortfolioId. The row is removed only on success.
        /// </summary>
        private async Task<bool> SyncLocalToRemote(SyncRow row, bool forceSync = false)
        {
            if (!row.Remote.IsOwner || !row.Local.IsOwner)
                return false;

            if (!forceSync && !row.Remote.IsSpacer)
            {
                bool? dialogResult = null;
                // The first prompt is for a local copy older than the server one. The second is
                // for a server copy edited since its last sync. A false answer cancels only this
                // case, and the remaining checked cases still run.
                if (row.Local.ModifiedDate < row.Remote.ModifiedDate)
                {
                    dialogResult = await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        var dialog = new ConfirmationDialog(Properties.Resources.synchronisation_conflit_message_ancien, Properties.Resources.synchronisation_conflit_titre, _resourceTool);
                        return dialog.ShowDialog();
                    });
                }
                else if (row.Remote.SynchronizationDate < row.Remote.ModifiedDate)
                {
                    dialogResult = await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        var dialog = new ConfirmationDialog(Properties.Resources.synchronisation_conflit_message_recent, Properties.Resources.synchronisation_conflit_titre, _resourceTool);
                        return dialog.ShowDialog();
                    });
                }

                if (dialogResult.HasValue && !dialogResult.Value)
                    return false;
            }

            var response = await _synchronizationProvider.SetRemoteCase(row.Local.PortfolioId);
            if (response.SyncStatus != SynchronizationStatus.Success)
            {
                _dialogHelper.DisplayAlertDialog(response.SyncStatus, row.Local, response.Messages);
                return false;
            }

            _syncRows.Remove(row);
            return true;
        }

        /// <summary>
        /// Setting both lists to null raises their change notifications. After that, the
        /// CanCheckAll and CanSync properties return false because of their null checks.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _syncRows = null;
            RemoteCases = null;
            LocalCases = null;
        }

        #region CheckAll

        public bool CanCheckAllRemote
        {
            // At least two entries are required. With a single row, for example, check-all stays
            // disabled.
            get { return RemoteCases != null && RemoteCases.Count() > 1; }
        }

        public ICommand CheckAllRemoteCommand
        {
            get
            {
                if (_checkAllRemoteCommand == null)
                    _checkAllRemoteCommand = new RelayCommand(param => CheckAllRemoteCases(), param => CanCheckAllRemote);

                return _checkAllRemoteCommand;
            }
        }


        public void CheckAllRemoteCases()
        {
            // Works on a copy and assigns it back so that the setter raises the change
            // notification. Disabled entries keep their checkbox state.
            var list = RemoteCases.ToList();

            foreach (var syncCase in list.Where(syncCaseDisplayInformation => syncCaseDisplayInformation.Status != Status.Disabled))
            {
                syncCase.IsChecked = RemoteIsChecked;
            }
            RemoteCases = list;
        }


        public bool CanCheckAllLocal
        {
            get { return LocalCases != null && LocalCases.Count() > 1; }
        }

        public ICommand CheckAllLocalCommand
        {
            get
            {
                if (_checkAllLocalCommand == null)
                    _checkAllLocalCommand = new RelayCommand(param => CheckAllLocalCases(), param => CanCheckAllLocal);

                return _checkAllLocalCommand;
            }
        }

        public void CheckAllLocalCases()
        {
            // Unlike the remote version, spacers are excluded here as well as Disabled entries, so
            // placeholder cells are never ticked.
            var list = LocalCases.ToList();

            foreach (var syncCase in list.Where(syncCaseDisplayInformation => syncCaseDisplayInformation.Status != Status.Disabled && !syncCaseDisplayInformation.IsSpacer))
            {
                syncCase.IsChecked = LocalIsChecked;
            }
            LocalCases = list;
        }

        #endregion

        public void Refresh()
        {
            // The guard prevents a second load from starting while one is running, since LoadCases
            // clears and refills the shared row list.
            if (IsBusy == false)
            {
                IsBusy = true;

                Application.Current.Dispatcher.Invoke(async () =>
                    {
                        await LoadCases();
                        IsBusy = false;
                    });
            }
        }

        public bool CanRefresh
        {
            get { return !IsBusy; }
        }

        public ICommand RefreshCommand
        {
            get
            {
                if (_refreshListCommand == null)
                    _refreshListCommand = new RelayCommand(param => Refresh(), param => CanRefresh);

                return _refreshListCommand;
            }
        }

        public bool CanSyncToLocal
        {
            // Enabled only when at least one remote entry is checked and no operation is running.
            get { return !IsBusy && RemoteCases != null && RemoteCases.Any(p => p.IsChecked); }
        }

        public ICommand SyncToLocalCommand
        {
            get
            {
                if (_syncToLocalCommand == null)
                    _syncToLocalCommand = new RelayCommand(param => SyncToLocal(), param => CanSyncToLocal);

                return _syncToLocalCommand;
            }
        }

        public void SyncToLocal()
        {
            // Busy is set before the dispatcher work, so the commands are disabled for the whole
            // sync.
            IsBusy = true;

            Application.Current.Dispatcher.Invoke(async () =>
                {
                    await SaveCasesLocally();
                    // The remote master flag is reset and then check-all is applied with it, which
                    // clears every non-Disabled remote checkbox after the sync.
                    RemoteIsChecked = false;
                    CheckAllRemoteCases();
                    IsBusy = false;
                });
        }

        public bool CanSyncToServer
        {
            // Enabled only when at least one local entry is checked and no operation is running.
            get { return !IsBusy && LocalCases != null && LocalCases.Any(p => p.IsChecked); }
        }

        public ICommand SyncToServerCommand
        {
            get
            {
                if (_syncToServerCommand == null)
                    _syncToServerCommand = new RelayCommand(param => SyncToServer(), param => CanSyncToServer);

                return _syncToServerCommand;
            }
        }

        public void SyncToServer()
        {
            IsBusy = true;

            Application.Current.Dispatcher.Invoke(async () =>
                {
                    await SaveCasesRemotely();
                    // Clears the local master flag and then every non-Disabled, non-spacer local
                    // checkbox, the same way as after SyncToLocal.
                    LocalIsChecked = false;
                    CheckAllLocalCases();
                    IsBusy = false;
                });
        }
    }
}
