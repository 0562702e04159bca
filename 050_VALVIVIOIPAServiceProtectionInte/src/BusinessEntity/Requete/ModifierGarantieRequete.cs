/*
 * Policy and protection ids plus the new guarantee value, passed as a string.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ModifierGarantieRequete
    {
        public int PoliceId { get; set; }
        public int ProtectionId { get; set; }
        public string Valeur { get; set; }
    }
}
