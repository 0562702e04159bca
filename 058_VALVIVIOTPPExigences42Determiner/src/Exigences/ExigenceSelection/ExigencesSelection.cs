/*
 * Looks up a selection requirement's details by name in the shared rules context. The rules data
 * is resolved from the injection container on each call, not held in a field.
 */
using System;
using VALVIVIO.TPP.Exceptions.Commun;
using VALVIVIO.TPP.Exigences.Commun;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees;
using VALVIVIO.LORREVEX.Fwk.Injection;
using Unity;
using Microsoft.VisualBasic.CompilerServices;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Exigences.ExigenceSelection
{
    public class ExigencesSelection : IExigencesSelection
    {
        public ExigencesSelection()
        {
        }

        public DetailsExigence ObtenirDetailsExigenceSelection(string nom)
        {
            IDonneesRegles donneesRegles = Injection.Container.Resolve<IDonneesRegles>();
            return EssaisObtenirDetailsExigenceSelection(nom, donneesRegles);
        }

        private DetailsExigence EssaisObtenirDetailsExigenceSelection(string nom, IDonneesRegles donneesRegles)
        {
            try
            {
                // A missing name throws KeyNotFoundException and a null one throws
                // ArgumentNullException. The catch wraps either one with the name, so the message
                // shows which entry was absent.
                return donneesRegles.Context.DictionnaireExigencesSelection[nom];
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new TPPDictionnaireException(17613, ex, nom);
            }
        }
    }
}
