/*
 * Request holding one policy id; it implements no interface.
 */
namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ObtenirEpargneRequete
    {
        public int PoliceId { get; set; }
    }
}
