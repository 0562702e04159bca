/*
 * Marks input models that carry both a PortfolioId and a PolicyId.
 */
namespace FendeVan.Clients.Quanedor.Web.Models
{
    public interface ICaseSpecificInputModel
    {
        int PortfolioId { get; set; }
        int PolicyId { get; set; }
    }
}
