/*
 * Policy id and the new family situation, encoded as a plain int.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ModifierSituationFamilialeRequete
    {
        public int PoliceId { get; set; }

        public int SituationFamiliale { get; set; }
    }
}
