/*
 * Update-service window view that also exposes its underlying WPF Window.
 */
using System.Windows;
using VALVIVIO.IPA.Desktop.ViewModels;

namespace VALVIVIO.IPA.Desktop.Views
{
    public interface IUpdateServiceWindow : IView
    {
        Window GetWindow();
    }
}
