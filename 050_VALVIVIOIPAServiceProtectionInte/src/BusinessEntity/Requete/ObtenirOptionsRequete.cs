/*
 * Protection id and validation flags; eligibility checking is on unless the caller sets it false.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ObtenirOptionsRequete
    {
        public int ProtectionId { get; set; }

        public bool EstEnValidation { get; set; }

        public bool ValiderAdmissibilite { get; set; } = true;
    }
}
