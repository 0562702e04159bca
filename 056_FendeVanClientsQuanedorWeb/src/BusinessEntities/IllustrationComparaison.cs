/*
 * Pairs an illustration id with its refresh return code and the summary view model used in a
 * comparison.
 */
using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public class IllustrationComparaison
    {
        public int PolicyID { get; set; }
        public int CodeRetourActualiser { get; set; }
        public SommaireViewModel Sommaire { get; set; }
    }
}
