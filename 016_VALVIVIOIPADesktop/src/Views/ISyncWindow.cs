/*
 * Sync window view that also hands out its underlying WPF Window.
 */
using System.Windows;
using VALVIVIO.IPA.Desktop.ViewModels;

namespace VALVIVIO.IPA.Desktop.Views
{
    public interface ISyncWindow : IView
    {
        Window GetWindow();
    }
}
