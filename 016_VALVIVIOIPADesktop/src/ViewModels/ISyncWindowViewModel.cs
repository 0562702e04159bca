/*
 * Contract for a disposable view model that lists local and remote cases side by side, with
 * check-all toggles, Can* flags and commands for refreshing and syncing in either direction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using VALVIVIO.IPA.Service.Core.Models.Models.Synchronization;

namespace VALVIVIO.IPA.Desktop.ViewModels
{
    public interface ISyncWindowViewModel : IDisposable
    {
        /// <summary>
        /// Each Can* flag has a command and a method named alike, such as CanRefresh,
        /// RefreshCommand and Refresh.
        /// </summary>
        bool CanCheckAllLocal { get; }
        bool CanCheckAllRemote { get; }
        bool CanRefresh { get; }
        bool CanSyncToLocal { get; }
        bool CanSyncToServer { get; }
        ICommand CheckAllLocalCommand { get; }
        ICommand CheckAllRemoteCommand { get; }
        bool IsBusy { get; set; }
        IEnumerable<IPASyncCaseDisplayInformation> LocalCases { get; set; }
        bool LocalIsChecked { get; set; }
        ICommand RefreshCommand { get; }
        IEnumerable<IPASyncCaseDisplayInformation> RemoteCases { get; set; }
        bool RemoteIsChecked { get; set; }
        ICommand SyncToLocalCommand { get; }
        ICommand SyncToServerCommand { get; }

        void CheckAllLocalCases();
        void CheckAllRemoteCases();
        void Refresh();
        void SyncToLocal();
        void SyncToServer();
    }
}
