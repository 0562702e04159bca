using System.Linq;

namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Case template visibility defines who can see the case template:
    /// * Only the original case template owner (<see cref="CaseTemplateVisibility.Private"/>).
    /// * All agents from the same agency, or sub-agency (<see cref="CaseTemplateVisibility.Public"/>).
    /// </summary>
    public enum CaseTemplateVisibility
    {
        /// <summary>
        /// Explicit codes; keep them stable once stored.
        /// </summary>
        Private = 1,
        Public = 2,
        // Templates whose portfolios stay private (the test performance templates ask for them):
        // codes chosen here, nothing tells their values.
        PrivatePortfolio = 3,
        PublicWithPrivatePortfolios = 4,
    }
}
