/*
 * Loads the legal entities attached to one policy and converts each one through the
 * InfoPersonneMorale assembler. Each call opens its own IPA-schema context and reads the policy
 * with its legal entities loaded eagerly.
 */
using VALVIVIO.IPA.Service.Client.Assembleur;
using VALVIVIO.IPA.Service.Client.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.DatabaseContexts;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace VALVIVIO.IPA.Service.Client.BusinessComponent
{
    public class PersonneMorale : IPersonneMorale
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public PersonneMorale(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public IList<IInfoPersonneMorale> ObtenirPersonneMorales(int idPolice)
        {
            var infoPersonneMorales = new List<IInfoPersonneMorale>();
            using (var contexteBD = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA) as IPAFendeVanDbContext)
            {
                // With proxies and lazy loading turned off, IPA_PersonnesMorales is filled only
                // because of the Include below.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // SingleOrDefault throws if several policies share the identifier and returns null
                // if none does. Preneurs.ObtenirPreneurs checks that the policy exists before
                // reaching this point.
                IPAPolicyEx policyEF = contexteBD.IPAPolicyEx.Include(i => i.IPA_PersonnesMorales).SingleOrDefault(f => f.PolicyId == idPolice);

                foreach (var moraleEF in policyEF.IPA_PersonnesMorales)
                {
                    var infoMoraleAssembler = new InfoPersonneMorale().AssemblerIPAPersonneMorale(moraleEF);
                    infoPersonneMorales.Add(infoMoraleAssembler);
                }
                return infoPersonneMorales;
            }
        }
    }
}
