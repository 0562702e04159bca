/*
 * Coverage entity to delete and the database context the deletion runs in, passed together.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class SupprimerCouvertureRequete
    {
        public Coverage Couverture { get; set; }

        public IIPAFendeVanDbContext ContexteBD { get; set; }
    }
}
