/*
 * Binds the debug window to its view model. On close it unhooks itself, disposes the view model
 * and clears DataContext, so the window no longer references it.
 */
using System.Windows;
using FendeVan.Desktop.Updater.ViewModels;

namespace FendeVan.Desktop.Updater.Views
{
    public partial class DebugWindow
    {
        private DebugViewModel _viewModel;

        public DebugWindow(DebugViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = _viewModel;

            Closed += DebugWindow_Closed;
        }

        private void DebugWindow_Closed(object sender, System.EventArgs e)
        {
            Closed -= DebugWindow_Closed;
            _viewModel.Dispose();
            _viewModel = null;
            DataContext = null;
        }
    }
}
