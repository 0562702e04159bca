/*
 * Policy entity whose coverages are all to be deleted, plus the database context used for the
 * deletion.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class SupprimerTouteCouverturesRequete
    {
        public IPAPolicyEx Police { get; set; }

        public IIPAFendeVanDbContext ContexteBD { get; set; }
    }
}
