/*
 * Relation role codes with explicit values that skip numbers, and none of them is 0. JointOwner
 * (184) is declared before JointAnnuitant (183), which has no effect because each value is set
 * explicitly.
 */
namespace FendeVan.Core.Engines.Illustration
{
    public enum RelationRoleCode
    {
        Spouse = 1,
        Child = 2,
        Parent = 3,
        Owner = 8,
        OwnerBy = 25,
        Payer = 31,
        Insured = 32,
        CoverageInsured = 33,
        Annuitant = 35,
        PrimaryAgent = 37,
        AssignedAgent = 39,
        AdditionalAgent = 52,
        SuccessorOwner = 78,
        Applicant = 96,
        JointOwner = 184,
        JointAnnuitant = 183,
        Payee = 199
    }
}
