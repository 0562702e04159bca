/*
 * Contract for pausing the calling thread for a number of milliseconds.
 */
namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface IThreadWrapper
    {
        void Sleep(int nbMilliseconds);
    }
}
