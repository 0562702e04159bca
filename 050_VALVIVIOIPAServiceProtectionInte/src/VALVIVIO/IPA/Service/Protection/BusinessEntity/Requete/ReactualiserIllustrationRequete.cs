using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    /// <summary>
    /// Takes the concrete context class, not the IIPAFendeVanDbContext interface.
    /// </summary>
    public class ReactualiserIllustrationRequete
    {
        public IPAPolicyEx Police { get; set; }
        public IPAFendeVanDbContext DBContext { get; set; }
    }
}
