using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Navigations.Commands;

namespace FendeVan.Core.Workflows.Navigations.Helpers
{
    /// <summary>
    /// Interface for the <see cref="PostPlanDesignNavigationCommandHelper">PostPlanDesignNavigationCommandHelper</see> class.
    /// </summary>
    public interface IPostPlanDesignNavigationCommandHelper
    {
        /// <summary>
        /// Executes this helper logic.
        /// </summary>
        /// <param name="dbContext">Indicates the Db Context.</param>
        /// <param name="response">Indicates the Plan Design Navigation Response.</param>
        /// <returns></returns>
        Task Execute(IFendeVanDbContext dbContext, PlanDesignNavigationCommandResponse response);
    }
}
