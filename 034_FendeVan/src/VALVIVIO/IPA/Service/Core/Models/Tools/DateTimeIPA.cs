/*
 * Process-wide clock that can be shifted to a forced date by keeping one offset from the real
 * clock; the offset starts at zero.
 */
using System;

namespace VALVIVIO.IPA.Service.Core.Models.Tools
{
    public static class DateTimeIPA
    {
        private static TimeSpan _difference;

        public static void ForcerDate(DateTime date)
        {
            // The offset is captured once, so time keeps running: forcing a moment three days back
            // makes Now read that moment plus real elapsed time, and UtcNow shifts equally.
            _difference = DateTime.Now - date;
        }

        public static void EnleverDateForcee()
        {
            _difference = new TimeSpan(TimeSpan.Zero.Ticks);
        }

        public static DateTime Now
        {
            get { return DateTime.Now - _difference; }
        }

        public static DateTime UtcNow
        {
            get { return DateTime.UtcNow - _difference; }
        }

        public static DateTime Today
        {
            get { return Now.Date; }
        }
    }
}
