/*
 * MEC issue codes; Unknown is 0 and Other is int.MaxValue, bracketing the three standard values.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum MECIssueTypeCode
    {
        AlwaysMecAtIssue = 3,
        NeverMecAtIssue = 2,

        /// <summary>
        /// "Seven Pay Test"
        /// </summary>
        SevenPayTest = 1,

        Other = int.MaxValue,
        Unknown = 0
    }
}
