using System;
using System.Diagnostics;
using VALVIVIO.LORREVEX.Fwk.GestionErreurs.Interfaces;

namespace VALVIVIO.LORREVEX.Fwk.GestionErreurs
{
    /// <summary>
    /// Publie les exceptions dans les écouteurs de trace de l'application (System.Diagnostics).
    /// </summary>
    public class GestionnaireExceptions : IGestionnaireExceptions
    {
        public void Publier(Exception exception)
        {
            Trace.TraceError(exception.ToString());
        }
    }
}
