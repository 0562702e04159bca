/*
 * Contract exposing the current date and time as a single read-only property.
 */
using System;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface IDateWrapper
    {
        DateTime Maintenant { get; }
    }
}
