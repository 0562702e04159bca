/*
 * Policy id whose benefits are to be listed.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ObtenirPrestationsRequete
    {
        public int PoliceId { get; set; }
    }
}
