using System;
using System.Windows;
using System.Windows.Controls;

namespace VALVIVIO.IPA.Desktop.Views.Controls.Tab
{
    /// <summary>
    /// Onglet dont l'en-tête (CloseableTabHeader) montre le titre et un bouton de fermeture.
    /// </summary>
    public class CloseableTab : TabItem
    {
        private readonly CloseableTabHeader _entete = new CloseableTabHeader();

        public CloseableTab()
        {
            Header = _entete;
            _entete.button_close.Content = "X";
            _entete.button_close.Click += (sender, e) => Fermer();
        }

        /// <summary>
        /// Titre affiché dans l'en-tête de l'onglet.
        /// </summary>
        public string Title
        {
            get { return _entete.label_TabTitle.Content as string; }
            set { _entete.label_TabTitle.Content = value; }
        }

        /// <summary>
        /// Retire l'onglet de son TabControl et libère son navigateur.
        /// </summary>
        private void Fermer()
        {
            var tabControl = ItemsControl.ItemsControlFromItemContainer(this) as TabControl;
            if (tabControl != null)
                tabControl.Items.Remove(this);

            (Content as IDisposable)?.Dispose();
        }
    }
}
