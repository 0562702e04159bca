using System.Threading.Tasks;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Insureds.Helpers
{
    /// <summary>
    /// Builds a new Insured whose defaults come from the owning policy, so the policy must be
    /// supplied and loaded.
    /// </summary>
    public interface ICreateInsuredWithDefaultValuesHelper
    {
        /// <summary>
        /// Gets an Insured with all the default values
        /// The policy association is required since many values must be taken from there (e.g. default Contract Jurisdiction)
        /// </summary>
        /// <param name="policy"></param>
        /// <param name="hasToBeIncremented">This parameter may change in some time</param>
        /// <returns></returns>
        Task<Insured> CreateInsuredWithDefaultValues(Policy policy, bool hasToBeIncremented);
    }
}
