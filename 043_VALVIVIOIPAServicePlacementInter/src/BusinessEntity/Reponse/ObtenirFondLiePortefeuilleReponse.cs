/*
 * One entry of the ObtenirFondsLiePortefeuille list: an IdFond with its decimal Repartition.
 */
namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse
{
    public class ObtenirFondLiePortefeuilleReponse
    {
        public int IdFond { get; set; }

        public decimal Repartition { get; set; }
    }
}
