/*
 * Declares an operation that takes a list of CodesExigence and returns a list with parent-child
 * duplicates removed.
 */
using System.Collections.Generic;
using VALVIVIO.TPP.Exigences.Commun;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Exigences.RelationExigence
{
    public interface IRelationsExigence
    {
        List<CodesExigence> EliminerDoublonsParentEnfant(List<CodesExigence> listeCodes);
    }
}
