using System.Threading.Tasks;
namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Commands.Helpers
{
    /// <summary>
    /// Update fund class asset allocation command helper
    /// </summary>
    public interface IUpdateFundClassAssetAllocationCommandHelper
    {
        /// <summary>
        /// Execute update fund class asset allocation command.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        Task Execute(UpdateFundClassAssetAllocationCommand command);
    }
};
