/*
 * Builds the rules context from one of two sources chosen by connection mode: the database when
 * connected, otherwise the XML file. A database failure is logged and the load falls back to XML,
 * so a connected caller still gets a context. An XML failure is not caught here and propagates.
 * Both sources are resolved by name from the injection container and read through the same five
 * getters.
 */
using VALVIVIO.LORREVEX.Fwk.Injection;
using VALVIVIO.TPP.Exceptions.Commun.Utilities;
using VALVIVIO.TPP.Exigences.Commun.AccesDonnees;
using System;
using VALVIVIO.TPP.Exigences.Commun;
using Unity;
using Microsoft.VisualBasic.CompilerServices;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees
{
    public class ChargementDonneesRegles : IChargementDonneesRegles
    {
        private readonly IAssistantExceptions _assistantExceptions;
        private readonly IModeConnexion _modeConnexion;

        public ChargementDonneesRegles(IAssistantExceptions assistantExceptions, IModeConnexion modeConnexion)
        {
            this._assistantExceptions = assistantExceptions;
            this._modeConnexion = modeConnexion;
        }

        public ContextDonneesRegles ChargerContext()
        {
            ContextDonneesRegles context;
            // The mode is read once per call; a context already cached by DonneesRegles is not
            // reloaded when the mode later changes.
            if (_modeConnexion.EstConnecte())
                context = ChargerAPartirDeLaBD();
            else
                context = ChargerAPartirDuFichierXML();

            return context;
        }

        private ContextDonneesRegles ChargerAPartirDeLaBD()
        {
            ContextDonneesRegles context;
            try
            {
                context = ObtenirDonneesBD();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Any exception from resolving or reading the database source lands here before a
                // context exists, so no database data is mixed in: the whole context is rebuilt
                // from XML.
                context = GererExceptionChargementBD(ex);
                ProjectData.ClearProjectError();
            }

            return context;
        }

        private ContextDonneesRegles ObtenirDonneesBD()
        {
            // The name passed to Resolve selects which registered implementation is returned and
            // must match its registration.
            IDeterminerExigencesAccesDonnees sourceDonnees = Injection.Container.Resolve<IDeterminerExigencesAccesDonnees>(ConstantesExigences.IdClassesIDeterminerExigenceAccesDonnees.AccesDonnees.ToString());
            return ChargerSelonSourceDonnees(sourceDonnees);
        }

        private ContextDonneesRegles GererExceptionChargementBD(Exception ex)
        {
            _assistantExceptions.Journaliser(ex);
            return ChargerAPartirDuFichierXML();
        }

        private ContextDonneesRegles ChargerAPartirDuFichierXML()
        {
            IDeterminerExigencesAccesDonnees sourceDonnees = Injection.Container.Resolve<IDeterminerExigencesAccesDonnees>(ConstantesExigences.IdClassesIDeterminerExigenceAccesDonnees.LectXML.ToString());
            return ChargerSelonSourceDonnees(sourceDonnees);
        }

        private ContextDonneesRegles ChargerSelonSourceDonnees(IDeterminerExigencesAccesDonnees sourceDonnees)
        {
            // Each getter feeds one constructor parameter, in this order; the five dictionary
            // types all differ, so swapping two arguments would not compile.
            return new ContextDonneesRegles(
                sourceDonnees.ObtenirRuleExpressions(),
                sourceDonnees.ObtenirAgeAndAmountView(),
                sourceDonnees.ObtenirExigencesSelection(),
                sourceDonnees.ObtenirTableCodes(),
                sourceDonnees.ObtenirRelationExigence());
        }
    }
}
