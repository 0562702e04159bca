/*
 * Contract that turns a matrix of decimal rows into a single decimal list, given an int
 * FinProjectionDesTauxFiscalite value.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent
{
    public interface ITauxQXAssure
    {
       List<decimal> ObtenirValeurTaux(List<List<decimal>> matriceQXAssure, int finProjectionDesTauxFiscalite);

    }
}
