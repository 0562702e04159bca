/*
 * Loads one policy read-only, checks a permission when it is a special-quote policy, and returns
 * it as an illustration built by the illustration assembler.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Data.Entity;
using System.Linq;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Securite;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    public partial class Illustration
    {
        public ReponseService<IIllustration> ObtenirPolice(int policeId)
        {
            using (var contexteBD = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.Live) as IPAFendeVanDbContext)
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // First throws when no policy has this id.
                IPAPolicyEx entite = contexteBD.IPAPolicyEx.AsNoTracking().First(c => c.PolicyId == policeId);

                // Only a policy flagged EstCotationSpeciale needs the permission; any other policy
                // is returned without a check.
                if (entite.EstCotationSpeciale)
                {
                    if (!Autorisation.AAcces("DSIGN_IPERMCOTSPEC"))
                    {
                        // Without the permission, an AccessViolationException is thrown and
                        // nothing is assembled.
                        throw new System.AccessViolationException("L'agent n'a pas accès à la fonctionnalité PermettreCotationSpeciale");
                    }
                }

                return new ReponseService<IIllustration>()
                {
                    EstSucces = true,
                    Donnees = _assembleurIllustration.AssemblerIllustration(entite)
                };
            }
        }
    }
}
