using FendeVan.Core.Workflows.CovOptions.Queries;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    /// <summary>
    /// PostCovOptionsQueryHelper interface
    /// </summary>
    public interface IPostCovOptionsQueryHelper
    {
        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="response"></param>
        void Execute(CovOptionsQueryResponse response);
    }
}
