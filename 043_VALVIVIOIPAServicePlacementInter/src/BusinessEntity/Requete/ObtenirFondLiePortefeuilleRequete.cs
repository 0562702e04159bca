/*
 * Input to ObtenirFondsLiePortefeuille; here CodePortefeuille is a required int, not nullable.
 */
namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete
{
    public class ObtenirFondLiePortefeuilleRequete
    {
        public int CodePortefeuille { get; set; }
    }
}
