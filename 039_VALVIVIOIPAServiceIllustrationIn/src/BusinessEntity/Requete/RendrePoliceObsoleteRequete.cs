/*
 * Carries a policy, a database context and two flags for platform obsolescence changes. Notifier
 * starts as true, so notification stays on unless the caller turns it off.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public class RendrePoliceObsoleteRequete
    {
        public RendrePoliceObsoleteRequete()
        {
            Notifier = true;
        }

        public IPAPolicyEx Police { get; set; }
        public bool Notifier { get; set; }
        public bool RendrePlateformeNonObsolete {get;set;}
        public IIPAFendeVanDbContext ContexteBd { get; set; }
    }
}
