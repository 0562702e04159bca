using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Illustration.Helpers
{
    /// <summary>
    /// Calc flag helper interface
    /// </summary>
    public interface ICalcFlagHelper
    {
        /// <summary>
        /// Handle
        /// </summary>
        /// <param name="policy"></param>
        /// <param name="calcFlagKey"></param>
        /// <returns></returns>
        bool Contains(Policy policy, string calcFlagKey);
    }
}
