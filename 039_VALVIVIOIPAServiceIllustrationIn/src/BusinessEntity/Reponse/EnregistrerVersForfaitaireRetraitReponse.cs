/*
 * Carries a single flag that reports whether lump-sum payments or withdrawals are present.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse
{
    public class EnregistrerVersForfaitaireRetraitReponse
    {
        public bool IndPresenceVersForfaitaireRetrait { get; set; }
    }
}
