/*
 * Sync window that shows the view model's local and remote case lists 20 items per page. It
 * re-raises PropertyChanged for the page views when the model's lists or the current page change.
 * A close request is cancelled and turned into a hide, which re-shows the main window and clears
 * the busy indicator. ShowWindow does the reverse: it raises ShowWindowEventHandler, hides the
 * main window, shows this one and refreshes the view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using VALVIVIO.IPA.Service.Core.Models.Models.Synchronization;
using VALVIVIO.IPA.Desktop.ViewModels;
using VALVIVIO.IPA.Desktop.Helpers;
using System.Windows;

namespace VALVIVIO.IPA.Desktop.Views
{
    /// <summary>
    /// Logique d'interaction pour SyncWindow.xaml
    /// </summary>
    public partial class SyncWindow : Window, ISyncWindow, INotifyPropertyChanged
    {
        private const int PAGE_SIZE = 20;
        private ISyncWindowViewModel _syncWindowViewModel;
        private INotificationHelper _notificationHelper;
        public event EventHandler ShowWindowEventHandler;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Pages count from 1, matching the offset arithmetic in ObtenirElementPageCourante.
        /// </summary>
        private int _currentPage = 1;

        public SyncWindow(ISyncWindowViewModel syncWindowViewModel, INotificationHelper notificationHelper)
        {
            InitializeComponent();
            _syncWindowViewModel = syncWindowViewModel;

            // A window cannot own itself in WPF, so the owner is set only when another main window
            // exists.
            if (System.Windows.Application.Current.MainWindow != null &&
                !Equals(this, System.Windows.Application.Current.MainWindow))
            {
                Owner = System.Windows.Application.Current.MainWindow;
            }

            DataContext = syncWindowViewModel;
            (_syncWindowViewModel as INotifyPropertyChanged).PropertyChanged += ModelPropertyChanged;
            _notificationHelper = notificationHelper;
        }

        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ISyncWindowViewModel.LocalCases):
                    RaisePropertyChanged(nameof(CasLocauxPageCourante));
                    break;
                case nameof(ISyncWindowViewModel.RemoteCases):
                    RaisePropertyChanged(nameof(CasDistantsPageCourante));
                    break;
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public int PageSize => PAGE_SIZE;

        /// <summary>
        /// The setter raises PropertyChanged for both page views, because both depend on the page.
        /// </summary>
        public int CurrentPage
        {
            get { return _currentPage; }
            set
            {
                _currentPage = value;
                RaisePropertyChanged(nameof(CurrentPage));
                RaisePropertyChanged(nameof(CasLocauxPageCourante));
                RaisePropertyChanged(nameof(CasDistantsPageCourante));
            }
        }

        private IEnumerable<IPASyncCaseDisplayInformation> ObtenirElementPageCourante(IEnumerable<IPASyncCaseDisplayInformation> elements)
        {
            // For page 3, this skips 40 items and takes 20, giving items 41 to 60. A page past the
            // end yields an empty array. ToArray captures the page at read time.
            return elements.Skip((CurrentPage - 1) * PAGE_SIZE).Take(PAGE_SIZE).ToArray();
        }
        
        public IEnumerable<IPASyncCaseDisplayInformation> CasLocauxPageCourante => ObtenirElementPageCourante(_syncWindowViewModel.LocalCases);

        public IEnumerable<IPASyncCaseDisplayInformation> CasDistantsPageCourante => ObtenirElementPageCourante(_syncWindowViewModel.RemoteCases);

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Set after base.OnClosing so the window is never destroyed and can be shown again; it
            // is only hidden.
            e.Cancel = true;
            HideWindow();
        }

        protected override void OnClosed(EventArgs e)
        {
            HideWindow();
        }

        public void ShowWindow()
        {
            ShowWindowEventHandler?.Invoke(this, EventArgs.Empty);
            var mainWindow = System.Windows.Application.Current.MainWindow;
            // The main window stays hidden while this window is visible; HideWindow brings it
            // back.
            mainWindow.Hide();
            Show();
            // Refreshed after Show, so the window is already visible while the data loads.
            _syncWindowViewModel.Refresh();
        }

        public void Dispose()
        {
            _syncWindowViewModel.Dispose();
            _syncWindowViewModel = null;
            // Clearing DataContext detaches the bindings from the disposed view model.
            DataContext = null;
        }

        public void HideWindow()
        {
            Hide();
            var mainWindow = System.Windows.Application.Current.MainWindow;
            // The main window is shown again only when it is not already active.
            if (!mainWindow.IsActive) mainWindow.Show();
            _notificationHelper.SetBusyIndicator(false);
        }

        private void BtnDone_OnClick(object sender, RoutedEventArgs e)
        {
            HideWindow();
        }

        public void CloseWindow()
        {
            Close();
        }

        public Window GetWindow()
        {
            return this;
        }        
    }
}
