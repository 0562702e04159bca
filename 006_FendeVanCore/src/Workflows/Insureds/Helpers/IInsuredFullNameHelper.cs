namespace FendeVan.Core.Workflows.Insureds.Helpers
{
    /// <summary>
    /// Resolves an insured's display name, whose format depends on the contract variant.
    /// </summary>
    public interface IInsuredFullNameHelper
    {
        /// <summary>
        /// Gets the insured's full name based on the contract variant. 
        /// </summary>
        /// <param name="insuredId"></param>
        /// <returns></returns>
        string GetFullName(int insuredId);
    }
}
