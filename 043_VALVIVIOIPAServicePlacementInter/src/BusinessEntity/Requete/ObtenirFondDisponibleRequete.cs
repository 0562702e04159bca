/*
 * Carries only the Langue string passed to ObtenirFondsDisponibles.
 */
namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete
{
    public class ObtenirFondDisponibleRequete
    {
        public string Langue { get; set; }
    }
}
