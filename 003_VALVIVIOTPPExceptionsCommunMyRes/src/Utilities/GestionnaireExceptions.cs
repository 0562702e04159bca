using System;

namespace VALVIVIO.TPP.Exceptions.Commun.Utilities
{
    /// <summary>
    /// Point d'entrée statique de la publication des exceptions de TPP.
    /// </summary>
    public class GestionnaireExceptions
    {
        public static void Publish(Exception exception)
        {
            new VALVIVIO.LORREVEX.Fwk.GestionErreurs.GestionnaireExceptions().Publier(exception);
        }
    }
}
