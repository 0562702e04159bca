/*
 * Code-behind for a tab header user control; its constructor only loads the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace VALVIVIO.IPA.Desktop.Views.Controls.Tab
{
    /// <summary>
    /// Logique d'interaction pour CloseableTabHeader.xaml
    /// </summary>
    public partial class CloseableTabHeader : UserControl
    {
        public CloseableTabHeader()
        {
            InitializeComponent();
        }
    }
}
