/*
 * Finds the age calculation method for a coverage by locating its main protection and reading the
 * age calculation type from that protection's product definition. Options go through their parent
 * coverage, and guarantees through their policy's protection. When the needed navigation property
 * is null, each method loads the coverage from the V300P schema, then hands it to the
 * main-protection lookup, which fetches the product and converts its type code through
 * Transcodeur.
 */
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Helpers;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using System.Data.Entity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.Service;



namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class MethodeCalculAge : IMethodeCalculAge
    {
        private readonly IProduitProtection _produitProtectionService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public MethodeCalculAge(IProduitProtection produitProtectionService, IFendeVanDbContextFactory dbContextFactory)
        {
            _produitProtectionService = produitProtectionService;
            _dbContextFactory = dbContextFactory;
        }

        public AgeCalculationMethod ObtenirPourProtectionPrincipale(IPACoverageEx protection)
        {
            // The product is looked up by both its code and the special-quote flag; the cast on
            // the next line throws InvalidCastException if its extension is not an
            // IPACoverageProductOLifEExtension.
            var fp = _produitProtectionService.ObtenirProduit(protection.ProductCode, protection.EstCotationSpeciale).Donnees;
            return Transcodeur.Convertir(((IPACoverageProductOLifEExtension)fp.OLifEExtension).IPAFamilleProduit.AgeCalculationType.Attributes.tc);
        }

        public AgeCalculationMethod ObtenirPourOption(IPACoverageEx option)
        {
            var parent = (IPACoverageEx)option.ParentCoverage;
            // A null parent means the parent coverage was not loaded with the option, so it is
            // read by ParentCoverageId instead.
            if (parent == null)
            {
                using (var context = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.V300P))
                {
                    // Find returns null when no coverage has that id, and the main-protection
                    // lookup then fails when it reads ProductCode.
                    parent = context.IPACoverageEx.Find(option.ParentCoverageId);
                }
            }

            return ObtenirPourProtectionPrincipale(parent);
        }

        public AgeCalculationMethod ObtenirPourGarantie(IPACoverageEx garantie)
        {
            // The database is read only when Policy or its Coverages are null; if the loaded
            // coverages hold no protection (Coverage), First throws instead.
            var protection = (IPACoverageEx)garantie.Policy?.Coverages?.First(x => x.CoverageType == CoverageType.Coverage);
            if (protection == null)
            {
                using (var context = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.V300P))
                {
                    // The coverage is read without tracking, so it stays detached once the context
                    // is disposed; First throws if the policy has no protection (Coverage).
                    protection = context.IPACoverageEx.AsNoTracking().First(x => x.PolicyId == garantie.PolicyId && x.CoverageType == CoverageType.Coverage);
                }
            }

            return ObtenirPourProtectionPrincipale(protection);
        }
    }
}
