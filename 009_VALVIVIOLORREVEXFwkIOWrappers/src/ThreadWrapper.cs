/*
 * Blocks the calling thread for the given milliseconds through Thread.Sleep, behind
 * IThreadWrapper.
 */
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System.Threading;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{
    public class ThreadWrapper : IThreadWrapper
    {
        public void Sleep(int nbMilliseconds)
        {
            Thread.Sleep(nbMilliseconds);
        }
    }
}
