/*
 * Tax-rate lookup contract returning one decimal for a province code and a coverage effective
 * date.
 */
using System;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess
{
    public interface ITauxBdTaxe
    {
        decimal ObtenirTauxTaxe(int codeProvince, DateTime dateEffectiveCouverture);
    }
}
