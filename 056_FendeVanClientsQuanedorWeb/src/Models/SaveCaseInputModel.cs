/*
 * Request data for saving a case under a name, with its portfolio, policy and connection id and a
 * flag to force the same case name.
 */
using System.Web;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class SaveCaseInputModel : ICaseSpecificInputModel
    {
        public string CaseName { get; set; }
        public int PortfolioId { get; set; }
        public string ConnectionId { get; set; }
        public int PolicyId { get; set; }
        public bool ForceSameCaseName { get; set; }
    }
}
