/*
 * Describes one protection's special-protection data: a required flag and id, plus an equivalent
 * age, sex and status that may be null.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity
{
    public interface IProtectionSpecialeInfo
    {
        bool EstProtectionSpeciale { get; set; }
        int? AgeEquivalent { get; set; }
        int ProtectionId { get; set; }
        string SexeEquivalent { get; set; }
        bool? StatutEquivalent { get; set; }
    }
}
