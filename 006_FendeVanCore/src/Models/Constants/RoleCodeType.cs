/*
 * Only Other is numbered; the rest follow implicitly, from Agent as 1 to PayorAndPayee as 8.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum RoleCodeType
    {
        Other = 0,
        Agent,
        Annuitant,
        Beneficiary,
        General,
        Insured,
        Owner,
        PandC,
        PayorAndPayee,
    }
}
