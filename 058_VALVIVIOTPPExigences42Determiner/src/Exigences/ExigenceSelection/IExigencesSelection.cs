/*
 * Declares a lookup that returns a DetailsExigence for a requirement name.
 */
using System;
using VALVIVIO.TPP.Exigences.Commun;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Exigences.ExigenceSelection
{
    public interface IExigencesSelection
    {
        DetailsExigence ObtenirDetailsExigenceSelection(String nom);
    }
}
