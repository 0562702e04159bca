/*
 * Exposes the current local time from DateTime.Now through IDateWrapper.
 */
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{
    public class DateWrapper : IDateWrapper
    {
        public DateTime Maintenant => DateTime.Now;
    }
}
