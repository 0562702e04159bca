/*
 * Shows a token-limit message with an OK button that just closes and a connect button that sets
 * DialogResult to true. Without a connection the connect button is hidden. When a connection
 * exists but OK is not wanted, OK collapses and connect moves to grid column 1.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using VALVIVIO.IPA.Desktop.Constants;
using VALVIVIO.IPA.Desktop.Helpers;
using VALVIVIO.IPA.Desktop.Properties;
using FendeVan.Core.Tools.Interfaces;

namespace VALVIVIO.IPA.Desktop.Views
{
    /// <summary>
    /// Logique d'interaction pour SignInDialog.xaml
    /// </summary>
    public partial class SignInDialog : Window
    {
        public SignInDialog(string message, string title, IResourceTool resourceTool, bool btnOkVisible, bool btnConnexionDisponible)
        {
            this.InitializeComponent();
            Message.Text = message;
            Title = title;
            BtnOk.Content = resourceTool.GetString("ok");
            btnConnexion.Content = resourceTool.GetString("jeton.connecter");
            if (!btnConnexionDisponible)
            {
                // Hidden keeps the button's grid space, so OK stays where it was.
                btnConnexion.Visibility = Visibility.Hidden;
            }
            if (btnConnexionDisponible && !btnOkVisible)
            {
                BtnOk.Visibility = Visibility.Collapsed;
                // The column is changed only together with OK collapsing, so connect takes OK's
                // place.
                btnConnexion.SetValue(Grid.ColumnProperty, 1);
            }
        }

        private void Ok_ClickEventHandler(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnConnexion_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog, so no Close call is
            // needed.
            DialogResult = true;
        }
    }
}
