/*
 * Progress window that starts the install once loaded and closes itself when the view model
 * signals completion. Before closing, it shows an error box if the view model holds an exception.
 * A FileNotFoundException gets a message naming the missing file, and anything else gets a generic
 * message. Closing unhooks all three handlers and disposes the view model.
 */
using System;
using System.Windows;
using FendeVan.Desktop.Updater.ViewModels;
using System.IO;
using VALVIVIO.IPA.Desktop.Updater.Properties;

namespace FendeVan.Desktop.Updater.Views
{
    public partial class ProgressUpdateWindow
    {
        private ProgressUpdateViewModel _viewModel;

        public ProgressUpdateWindow(ProgressUpdateViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = _viewModel;

            // The install starts on Loaded rather than in the constructor, so the window is laid
            // out before ProcessUpdate runs.
            Loaded += ProgressUpdateWindow_Loaded;
            _viewModel.ClosedWindow += viewModel_ClosedWindow;
            Closed += ProgressUpdateWindow_Closed;
        }

        private void ProgressUpdateWindow_Loaded(object sender, EventArgs e)
        {
            _viewModel.ProcessUpdate();
        }

        private void viewModel_ClosedWindow(object sender, EventArgs e)
        {
            if (_viewModel.Exception != null)
            {
                // Gérer les erreurs connues
                if (_viewModel.Exception is FileNotFoundException)
                {
                    FileNotFoundException ex = _viewModel.Exception as FileNotFoundException;
                    string message = $"{VALVIVIO.IPA.Desktop.Updater.Properties.Resources.miseajour_progress_fichierManquant}: {ex.FileName}";
                    // The owner is the application's main window, which AppHelper sets to this
                    // window when debug mode is off.
                    MessageBox.Show(Application.Current.MainWindow, message, VALVIVIO.IPA.Desktop.Updater.Properties.Resources.miseajour_progress_titre, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, VALVIVIO.IPA.Desktop.Updater.Properties.Resources.miseajour_progress_erreurInconnue, VALVIVIO.IPA.Desktop.Updater.Properties.Resources.miseajour_progress_titre, MessageBoxButton.OK, MessageBoxImage.Error);
                }                
            }
            // Close raises Closed, which runs the cleanup in ProgressUpdateWindow_Closed.
            Close();
        }

        private void ProgressUpdateWindow_Closed(object sender, EventArgs e)
        {
            Loaded -= ProgressUpdateWindow_Loaded;
            _viewModel.ClosedWindow -= viewModel_ClosedWindow;
            Closed -= ProgressUpdateWindow_Closed;
            _viewModel.Dispose();
            _viewModel = null;
            DataContext = null;
        }
    }
}
