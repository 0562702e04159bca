/*
 * Supplies the local time through IOutilTemps so the hour check can take a substituted clock.
 */
using System;

namespace VALVIVIO.IPA.Application.Notifications.Outils
{
    public interface IOutilTemps
    {
        DateTime Now { get; }
    }

    public class OutilTemps : IOutilTemps
    {
        public DateTime Now { get { return DateTime.Now; } }
    }
}
