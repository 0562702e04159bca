/*
 * Data source for the age-adjustment tables, each read in two calls. An ObtenirPosTable… method
 * turns an age or an age gap into a row position, and the matching Obtenir… method returns that
 * row, either as a record of columns or as a single integer.
 */
using VALVIVIO.IPA.Service.Garantie.Entities;

namespace VALVIVIO.IPA.Service.Garantie.DataAccess
{
    public interface IDonneesBdGarantie
    {
         AjustementAgeCalcule ObtenirAjustementPremierDeces(int positionAjustement);

         AjustementAgeCalcule ObtenirAjustementDernierDeces(int positionAjustement);

         AjustementAgeEquivInter ObtenirAjustementAgeEquivInter(int positionAjustement);

         AjustementAgeEquivFinalPD ObtenirAjustementAgeEquivFinalPD(int positionAjustement);

         int ObtenirAjustementAgeEquivFinalDDAEPlusVieilAge(int positionAjustement);

         int ObtenirAjustementAgeEquivFinalDDAEDiffAbso(int positionAjustement);

         int ObtenirPosTableAjustementAgeCalcule(int ageReel);

         int ObtenirPosTableAgeEquivalentInter(int differenceAgeAjustes);

         int ObtenirPosTableAjustementAgeEquivFinalPD(int plusJeuneAgeAjuste);

         int ObtenirPosTableAjustementAgeEquivFinalDDAEPlusVieilAge(int plusVieuxAgeAjuste);

         /// <summary>
         /// The business component passes the gap between the two adjusted ages here, not an age.
         /// </summary>
         int ObtenirPosTableAjustementDiffAbsolueAgeAjusteDDAE(int plusVieuxAgeAjuste);        
    }
}
