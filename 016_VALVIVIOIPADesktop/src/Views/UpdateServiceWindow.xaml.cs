/*
 * Window for the update service, bound to a view model that supplies the update list. Each user
 * action is reported through the notification helper as an UpdateServiceActionEnum value. Closing
 * is intercepted: the window hides itself and reports Minimize instead of closing, so both Cancel
 * and the title-bar close button leave it hidden. Dispose releases the view model and clears the
 * binding context.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VALVIVIO.IPA.Desktop.Helpers;
using VALVIVIO.IPA.Desktop.ViewModels;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace VALVIVIO.IPA.Desktop.Views
{
    /// <summary>
    /// Logique d'interaction pour UpdateServiceWindow.xaml
    /// </summary>
    public partial class UpdateServiceWindow : Window, IUpdateServiceWindow
    {
        private IUpdateServiceViewModel _updateServiceViewModel;
        private readonly INotificationHelper _notificationHelper;
        public UpdateServiceWindow(IUpdateServiceViewModel updateServiceViewModel, INotificationHelper notificationHelper)
        {
            InitializeComponent();
            _updateServiceViewModel = updateServiceViewModel;
            _notificationHelper = notificationHelper;
           
            DataContext = updateServiceViewModel;
        }

        #region Override

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // Set after the base call, so the close is cancelled whatever any Closing handler
            // decided.
            e.Cancel = true;
            HideWindow();
            _notificationHelper.StartNotification(UpdateServiceActionEnum.Minimize);
        }

        protected override void OnClosed(EventArgs e)
        {
            Close();
            _notificationHelper.StartNotification(UpdateServiceActionEnum.Closed);
        }
        #endregion


        #region IView
        public Window GetWindow()
        {
            return this;
        }

        public void ShowWindow()
        {
            Show();
        }
        
        public void HideWindow()
        {
            Hide();
        }

        public void CloseWindow()
        {
            Close();
        }

        public void Dispose()
        {
            // Disposing the view model clears its list; DataContext is then cleared so bindings
            // stop pointing at it.
            _updateServiceViewModel.Dispose();
            _updateServiceViewModel = null;
            DataContext = null;
        }
        #endregion

        private void BtnUpdate_OnClick(object sender, RoutedEventArgs e)
        {
            HideWindow();
           _notificationHelper.StartNotification(UpdateServiceActionEnum.Update);
        }

        private void BtnCancel_OnClick(object sender, RoutedEventArgs e)
        {
            // Close goes through OnClosing, so Cancel hides the window and reports Minimize rather
            // than closing it.
            Close();
        }
    }
}
