/*
 * Contract yielding the next random integer, which the implementation draws as a non-negative int.
 */
namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface IRandomWrapper
    {
        int prochainUInt();
    }
}
