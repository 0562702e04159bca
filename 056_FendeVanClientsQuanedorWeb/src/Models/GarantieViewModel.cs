/*
 * Carries only an integer identifier, with no other data or behaviour.
 */
namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class GarantieViewModel
    {
        public int Id { get; set; }
    }
}
