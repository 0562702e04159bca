/*
 * Contract for the update-service view model, exposing only a Dispose method.
 */
namespace VALVIVIO.IPA.Desktop.ViewModels
{
    public interface IUpdateServiceViewModel
    {
        void Dispose();
    }
}
