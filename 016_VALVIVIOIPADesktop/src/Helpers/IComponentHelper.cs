/*
 * Contract pairing awaitable component initialization with a synchronous disposal step.
 */
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Desktop.Helpers
{
    public interface IComponentHelper
    {
        Task InitializeComponents();

        void DisposeComponents();
    }
}
