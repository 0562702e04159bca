/*
 * Participant role codes with explicit, non-contiguous values; no member is 0, so
 * default(ParticipantRoleCode) has no name.
 */
namespace FendeVan.Core.Engines.Illustration
{
    public enum ParticipantRoleCode
    {
        PrimaryInsured = 1,
        Other = 2,
        Child = 3,
        InsuredDependent = 4,
        Spouse = 5,
        Joint = 6,
        Payor = 12,
        Owner = 18,
        Applicant = 22,
        Annuitant = 27,
        JointAnnuitant = 28,
        AnnuitantSpouse = 44,
        JointOwner = 50
    }
}
