using FendeVan.Core.Models.Context;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// Fills in the request-scoped current information, such as user and context, from the init
    /// parameter.
    /// </summary>
    public interface ISetCurrentInformationHelper
    {
        /// <summary>
        /// Sets current information with the specified parameter
        /// </summary>
        /// <param name="currentInformationInitParameter">current information parameter</param>
        void SetCurrentInformation(CurrentInformationInitParameter currentInformationInitParameter);
    }
}
