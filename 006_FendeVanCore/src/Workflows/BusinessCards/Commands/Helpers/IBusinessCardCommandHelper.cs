/*
 * Contract for moving business cards from one agent id to another, reporting a bool result.
 */
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.BusinessCards.Commands.Helpers
{
    public interface IBusinessCardCommandHelper
    {
        Task<bool> AssignBusinessCardsAsync(int fromAgentId, int toAgentId);
        bool AssignBusinessCards(int fromAgentId, int toAgentId);
    }
}
