/*
 * A yes/cancel window whose answer is read from DialogResult: Confirm sets true, Cancel sets
 * false, and both close. The button labels come either from the resource tool's "yes" and "cancel"
 * strings or from caller-supplied text.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using FendeVan.Core.Tools.Interfaces;

namespace VALVIVIO.IPA.Desktop.Views
{
    public partial class ConfirmationDialog : Window
    {
        /// <summary>
        /// Reads and writes the XAML Message text block directly, so it works only after
        /// InitializeComponent has run.
        /// </summary>
        public string ConfirmationMessage
        {
            get { return Message.Text; }
            set { Message.Text = value; }
        }

        public ConfirmationDialog()
        {
            InitializeComponent();
        }

        public ConfirmationDialog(string message, string title, IResourceTool resourceTool)
        {
            InitializeComponent();
            ConfirmationMessage = message;
            Title = title;
            BtnConfirmationCancel.Content = resourceTool.GetString("cancel");
            BtnConfirmationYes.Content = resourceTool.GetString("yes");
        }

        public ConfirmationDialog(string message, string title, string confirmButtonText, string cancelButtonText)
        {
            InitializeComponent();
            ConfirmationMessage = message;
            Title = title;
            BtnConfirmationCancel.Content = cancelButtonText;
            BtnConfirmationYes.Content = confirmButtonText;
        }

        protected void Confirm_ClickEvent(object sender, EventArgs e)
        {
            // WPF allows setting DialogResult only on a window opened with ShowDialog and throws
            // otherwise.
            DialogResult = true;
            Close();
        }

        protected void Cancel_ClickEvent(object sender, EventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
