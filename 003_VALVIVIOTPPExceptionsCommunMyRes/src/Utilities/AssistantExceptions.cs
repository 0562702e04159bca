/*
 * Passes each exception given to Journaliser straight to the injected IGestionnaireExceptions by
 * calling Publier. The class keeps that handler as its only state and does not change, filter or
 * rethrow the exception.
 */
using System;
using VALVIVIO.LORREVEX.Fwk.GestionErreurs.Interfaces;

namespace VALVIVIO.TPP.Exceptions.Commun.Utilities
{
    /// <summary>
    /// Journalise les exceptions par le gestionnaire d'exceptions du cadre LORREVEX.
    /// </summary>
    public class AssistantExceptions : IAssistantExceptions
    {
        private readonly IGestionnaireExceptions _gestionnaireExceptions;

        public AssistantExceptions(IGestionnaireExceptions gestionnaireExceptions)
        {
            _gestionnaireExceptions = gestionnaireExceptions;
        }

        public void Journaliser(Exception exception)
        {
            _gestionnaireExceptions.Publier(exception);
        }
    }
}
