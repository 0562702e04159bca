namespace FendeVan.Core.Models.Constants
{
    public enum IssueAgeType
    {
        /// <summary>
        /// Joint age is used when the coverage covers joint lives.
        /// </summary>
        InsuredAge = 1,

        /// <summary>
        /// when joint lives type is selected
        /// </summary>
        JointAge = 2
    }
}
