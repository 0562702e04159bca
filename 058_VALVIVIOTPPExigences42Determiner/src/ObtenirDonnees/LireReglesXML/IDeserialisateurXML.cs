/*
 * Declares a deserializer that turns an XML string into an object of a given Type.
 */
using System;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.LireReglesXML
{
    public interface IDeserialisateurXML
    {
        object Deserialiser(String valeurXml, Type typeRetour);
    }
}
