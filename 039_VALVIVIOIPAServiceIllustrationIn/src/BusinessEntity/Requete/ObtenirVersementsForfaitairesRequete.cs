/*
 * Carries a savings id, rather than a policy id, for looking up lump-sum payments.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public class ObtenirVersementsForfaitairesRequete
    {
        public int IdEpargne { get; set; }
    }
}
