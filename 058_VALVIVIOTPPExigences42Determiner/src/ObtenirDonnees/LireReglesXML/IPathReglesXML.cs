/*
 * Declares a provider for the location of the rules XML file.
 */
using System;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.LireReglesXML
{
    public interface IPathReglesXML
    {
        String ObtenirPath();
    }
}
