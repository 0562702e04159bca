/*
 * Carries the portfolio, policy and client ids, a unique identifier and the root benefit's checked
 * state for a case-specific request.
 */
using System.Web;

namespace FendeVan.Clients.Quanedor.Web.Models.InputModels
{
    public class CovOptionClientRowInputModel : ICaseSpecificInputModel
    {
        public int PortfolioId { get; set; }
        public int PolicyId { get; set; }
        public int ClientID { get; set; }
        public string UniqueIdentifier { get; set; }
        public bool IsRootBenefitChecked { get; set; }
    }
}
