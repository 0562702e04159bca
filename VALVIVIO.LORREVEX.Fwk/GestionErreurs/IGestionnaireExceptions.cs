using System;

namespace VALVIVIO.LORREVEX.Fwk.GestionErreurs.Interfaces
{
    /// <summary>
    /// Publie les exceptions de l'application.
    /// </summary>
    public interface IGestionnaireExceptions
    {
        void Publier(Exception exception);
    }
}
