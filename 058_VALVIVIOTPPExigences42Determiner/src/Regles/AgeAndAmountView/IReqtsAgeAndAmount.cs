/*
 * Declares an operation that returns the requirement codes for an InputReqtsAgeAndAmountDTO.
 */
using System.Collections.Generic;
using VALVIVIO.TPP.Exigences.Commun;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.AgeAndAmountView
{
    public interface IReqtsAgeAndAmount
    {
        List<CodesExigence> ObtenirReqts(InputReqtsAgeAndAmountDTO inputReqtsAgeAndAmount);
    }
}
