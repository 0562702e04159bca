/*
 * A window that shows a message and a title, with an OK button whose click closes it.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using FendeVan.Core.Tools.Interfaces;

namespace VALVIVIO.IPA.Desktop.Views
{
    public partial class AlertDialog : Window
    {
        public AlertDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The OK label comes from the resource tool's "ok" string.
        /// </summary>
        public AlertDialog(string message, string title, IResourceTool resourceTool)
        {
            this.InitializeComponent();
            Message.Text = message;
            Title = title;
            BtnOk.Content = resourceTool.GetString("ok");
        }

        private void Ok_ClickEventHandler(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
