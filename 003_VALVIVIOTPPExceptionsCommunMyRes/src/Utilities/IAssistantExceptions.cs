using System;

namespace VALVIVIO.TPP.Exceptions.Commun.Utilities
{
    /// <summary>
    /// Journalise les exceptions que TPP traite sans les relancer.
    /// </summary>
    public interface IAssistantExceptions
    {
        void Journaliser(Exception exception);
    }
}
