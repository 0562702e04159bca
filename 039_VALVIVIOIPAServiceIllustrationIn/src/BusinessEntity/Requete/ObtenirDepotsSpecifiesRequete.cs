/*
 * Carries the policy id whose specified deposits are requested.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public class ObtenirDepotsSpecifiesRequete
    {
        public int IdPolicy { get; set; }
    }
}
