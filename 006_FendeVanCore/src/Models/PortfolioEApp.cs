/*
 * Links a portfolio to an e-app by EAppId and, when the nullable PolicyId is set, to one policy.
 */
namespace FendeVan.Core.Models
{
    public class PortfolioEApp
    {
        public int PortfolioEAppId { get; set; }
        public int PortfolioId { get; set; }
        public int EAppId { get; set; }
        public int? PolicyId { get; set; }

        #region Navigation properties
        public virtual Portfolio Portfolio { get; set; }
        public virtual Policy Policy { get; set; }
        #endregion
    }
}
