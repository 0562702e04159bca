/*
 * Reports for one protection id whether it is special-rated, with optional equivalent age, sex as
 * text and status.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse
{
    public class ProtectionSpecialeInfo : IProtectionSpecialeInfo
    {
        public int ProtectionId { get; set; }
        public bool EstProtectionSpeciale { get; set; }
        public int? AgeEquivalent { get; set; }
        public string SexeEquivalent { get; set; }
        public bool? StatutEquivalent { get; set; }
    }
}
