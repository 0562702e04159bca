/*
 * Input to ObtenirFondsPlacement: the IdPolice to read and a Langue string.
 */
namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete
{
    public class ObtenirFondsPlacementRequete
    {
        public int IdPolice { get; set; }

        public string Langue { get; set; }
    }



}
