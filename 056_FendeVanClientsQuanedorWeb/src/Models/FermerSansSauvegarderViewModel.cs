/*
 * Carries only the policy id posted when closing without saving.
 */
namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class FermerSansSauvegarderViewModel
    {
        public int PolicyId { get; set; }
    }
}
