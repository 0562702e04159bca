using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using Ninject;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using Xunit;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IProtection;
using IOption = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IOption;
using IGarantie = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IGarantie;
using IRegroupementProduit = VALVIVIO.IPA.Service.Produit.Interface.Service.IRegroupementProduit;

namespace Web.Tests
{
    public class ProductFileTests
    {
        /// <summary>
        /// 049, as the site binds it, creates a new illustration's protection from the traditional
        /// platform's product file (the default family, its coverage configuration and amount, the
        /// insured configuration); the summary's reader lists it as a main protection with its code,
        /// amount and insured, and the request's reads the age method of its family from it.
        /// </summary>
        [Fact]
        public async Task Protection_created_from_the_product_file_is_found_by_the_summary_and_the_request()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            var context = (IIPAFendeVanDbContext)kernel.Get<IFendeVanDbContextFactory>().Get(SchemaName.IPA);
            var agent = new IPAAgentEx { IPA_ReseauId = 1, Code = "P" + Guid.NewGuid().ToString("N").Substring(0, 8), CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            var portfolio = new IPAPortfolioEx { Agent = agent };
            var insured = new Insured { Participant = new IPAParticipantEx { Portfolio = portfolio, FirstName = "Luc", LastName = "Roy", HasDateOfBirth = true, DateOfBirth = DateTime.Today.AddYears(-40).AddDays(-10) } };
            var policy = new IPAPolicyEx { Portfolio = portfolio, PolicyProductCode = "1037400001", EffectiveDate = DateTime.Today, PaymentMode = (int)PaymentMode.Monthly };
            policy.Insureds.Add(insured);
            context.Policies.Add(policy);
            context.SaveChanges();

            var protections = kernel.Get<IProtection>();
            var famille = protections.ObtenirFamille(new CreerProtetionRequete(), policy.PolicyProductCode);
            var protection = protections.CreerProtection(new CreerProtectionRequete { PoliceEntite = policy, TypeProduit = famille });
            protections.AjouterTransactionProtection(protection, policy.PolicyProductCode, famille, null);
            Assert.True(protections.AjouterNouvelAssure(new AjouterNouvelAssureRequete { Protection = protection, ContexteBD = context, AssureId = insured.InsuredId }).EstSucces);
            context.SaveChanges();

            Assert.Equal(CoverageType.Coverage, protection.CoverageType);
            Assert.Equal((CoverageProductCode)1037411010, protection.ProductCode);
            Assert.Equal((int)UnderwritingClassType.RegularIndividualNonSmoker, ((IPAInsuredCoverageEx)protection.InsuredCoverages.Single()).IPA_UWClass);
            var resume = Assert.Single(await kernel.Get<IIPACaseSummaryQueryHelper>().GetCoverageMiniInformationList(policy.Coverages, false, null, policy));
            Assert.Equal("LT10", resume.CodeProtection);
            Assert.Equal(100000m, resume.SolvedAmount);
            Assert.Equal(insured.InsuredId, Assert.Single(resume.Clients).InsuredId);
            var protectionDeBase = (IPACoverageEx)policy.Coverages.First(c => c.CoverageType == CoverageType.Coverage);
            Assert.Equal(AgeCalculationMethod.AgeLastBirthday, kernel.Get<IMethodeCalculAge>().ObtenirMethode(protectionDeBase));
        }
        /// <summary>
        /// The product tab's items, as 049 adds them for the site: the traditional platform's
        /// protection takes both options of its product file, and both guarantees, each a root and
        /// its insured's line; the concepts tab compares the products of the platform's two
        /// groupings (single life, one insured).
        /// </summary>
        [Fact]
        public async Task Product_tab_adds_both_options_and_guarantees_and_concepts_compare_both_groupings()
        {
            var kernel = NinjectWebCommon.GetKernel();
            var policy = NouvellePolice(out var insured, out var protection);

            // A request of the policy, as the site's filter sets it (Requete).
            using (Requete(policy))
            {
                foreach (var option in new[] { 1037418200, 1037418400 })
                {
                    await kernel.Get<IOption>().AjouterOption(new AjouterOptionRequete { PoliceId = policy.PolicyId, ProtectionParentId = protection.CoverageId, AssureId = insured.InsuredId, CodeProduit = (CoverageProductCode)option, TypeProduit = CoverageType.Option });
                }
                foreach (var garantie in new[] { "1037419001", "1037419002" })
                {
                    await kernel.Get<IGarantie>().AjouterGarantie(new AjouterGarantieRequete { PoliceId = policy.PolicyId, ProductCode = garantie });
                }
            }

            var couvertures = ((IIPAFendeVanDbContext)kernel.Get<IFendeVanDbContextFactory>().Get(SchemaName.IPA)).IPACoverageEx.Where(c => c.PolicyId == policy.PolicyId).ToList();
            Assert.Equal(new[] { 1037418200, 1037418400 }, couvertures.Where(c => c.CoverageType == CoverageType.Option && c.ParentCoverageId == protection.CoverageId).Select(c => (int)c.ProductCode).OrderBy(c => c));
            Assert.Equal(new[] { 1037419001, 1037419001, 1037419002, 1037419002 }, couvertures.Where(c => c.CoverageType == CoverageType.CovOption).Select(c => (int)c.ProductCode).OrderBy(c => c));
            var regroupements = kernel.Get<IRegroupementProduit>().ObtenirRegroupementProduits(policy.PolicyProductCode, false).Donnees.ToList();
            Assert.Equal(new[] { 1, 2 }, regroupements.Select(r => r.CodeRegroupement));
            Assert.All(regroupements, r => Assert.Equal(1, Assert.Single(r.ListeInfoTypeProtection).NbreMaximumAssur));
        }
        /// <summary>
        /// 049's removal of a coverage takes every one of its case transactions with it, not only the
        /// first, so none is left behind without its coverage.
        /// </summary>
        [Fact]
        public void Removed_protection_takes_both_of_its_case_transactions_with_it()
        {
            var kernel = NinjectWebCommon.GetKernel();
            var factory = kernel.Get<IFendeVanDbContextFactory>();
            NouvellePolice(out _, out var protection);
            var context = (IIPAFendeVanDbContext)factory.Get(SchemaName.IPA);
            var coverage = context.Coverages.Include(c => c.CaseTransactions).Include(c => c.InsuredCoverages).Single(c => c.CoverageId == protection.CoverageId);
            coverage.CaseTransactions.Add(new CaseTransaction { TransactionType = coverage.CaseTransactions.Single().TransactionType, Amount = 50000m });
            context.SaveChanges();
            var transactions = coverage.CaseTransactions.Select(t => t.CaseTransactionId).ToList();

            kernel.Get<IProtection>().SupprimerCouverture(new SupprimerCouvertureRequete { Couverture = coverage, ContexteBD = context });
            context.SaveChanges();

            Assert.False(((IIPAFendeVanDbContext)factory.Get(SchemaName.IPA)).CaseTransactions.Any(t => transactions.Contains(t.CaseTransactionId)));
        }
        /// <summary>
        /// An insured's rider that the product file does not offer, and its child rider on the same
        /// insured: 049's adjustment removes both (the parent with its only child) and lists both ids.
        /// </summary>
        [Fact]
        public async Task Ineligible_rider_and_its_child_rider_are_both_removed()
        {
            var kernel = NinjectWebCommon.GetKernel();
            var policy = NouvellePolice(out var insured, out _);
            var context = (IIPAFendeVanDbContext)kernel.Get<IFendeVanDbContextFactory>().Get(SchemaName.IPA);
            var parent = new IPACoverageEx { PolicyId = policy.PolicyId, ProductCode = CoverageProductCode.MonBonusCreditFracture, CoverageType = CoverageType.CovOption, CoverageLivesType = CoverageLivesType.Single };
            var enfant = new IPACoverageEx { PolicyId = policy.PolicyId, ProductCode = CoverageProductCode.MonBonusCreditFracture, CoverageType = CoverageType.CovOption, CoverageLivesType = CoverageLivesType.Single, ParentCoverage = parent };
            foreach (var garantie in new[] { parent, enfant })
            {
                context.InsuredCoverages.Add(new IPAInsuredCoverageEx { Coverage = garantie, InsuredId = insured.InsuredId, InsuredType = InsuredType.Secondary });
            }
            context.SaveChanges();
            var assure = context.Insureds.Include(i => i.Policy.Coverages.Select(c => c.InsuredCoverages)).Single(i => i.InsuredId == insured.InsuredId);

            using (Requete(policy))
            {
                Assert.Equal(new[] { parent.CoverageId, enfant.CoverageId }.OrderBy(i => i), (await kernel.Get<IProtection>().AjusterGarantiesSurAssure(assure, null, context)).OrderBy(i => i));
            }
        }
        /// <summary>
        /// A new illustration of the traditional platform: an insured and the protection 049 makes
        /// for him from the product file.
        /// </summary>
        internal static IPAPolicyEx NouvellePolice(out Insured insured, out IPACoverageEx protection)
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            var context = (IIPAFendeVanDbContext)kernel.Get<IFendeVanDbContextFactory>().Get(SchemaName.IPA);
            var portfolio = new IPAPortfolioEx { Agent = new IPAAgentEx { IPA_ReseauId = 1, Code = "P" + Guid.NewGuid().ToString("N").Substring(0, 8), CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            insured = new Insured { Participant = new IPAParticipantEx { Portfolio = portfolio, FirstName = "Luc", LastName = "Roy", HasDateOfBirth = true, DateOfBirth = DateTime.Today.AddYears(-40).AddDays(-10) } };
            var policy = new IPAPolicyEx { Portfolio = portfolio, PolicyProductCode = "1037400001", EffectiveDate = DateTime.Today, PaymentMode = (int)PaymentMode.Monthly };
            policy.Insureds.Add(insured);
            context.Policies.Add(policy);
            context.SaveChanges();
            var protections = kernel.Get<IProtection>();
            var famille = protections.ObtenirFamille(new CreerProtetionRequete(), policy.PolicyProductCode);
            protection = protections.CreerProtection(new CreerProtectionRequete { PoliceEntite = policy, TypeProduit = famille });
            protections.AjouterTransactionProtection(protection, policy.PolicyProductCode, famille, null);
            protections.AjouterNouvelAssure(new AjouterNouvelAssureRequete { Protection = protection, ContexteBD = context, AssureId = insured.InsuredId });
            context.SaveChanges();
            return policy;
        }

        /// <summary>
        /// A request of the policy, as the site's filter and host make it: its policy and product in
        /// the request's items, kept across the awaits (the host's logical call context); the
        /// configuration read through the web's, from the test's Web.config (its App.config).
        /// </summary>
        internal static IDisposable Requete(IPAPolicyEx policy)
        {
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new System.IO.StringWriter()));
            System.Runtime.Remoting.Messaging.CallContext.LogicalSetData("c", HttpContext.Current);
            HttpContext.Current.Items["PolicyId"] = policy.PolicyId;
            ((FendeVan.Clients.Quanedor.Web.Repositories.Services.HttpContextCurrentInformationService)NinjectWebCommon.GetKernel().Get<FendeVan.Core.Repositories.Services.ICurrentInformationService>()).SetProductCode(policy.PolicyProductCode);
            return new FinRequete();
        }

        private class FinRequete : IDisposable
        {
            public void Dispose()
            {
                System.Runtime.Remoting.Messaging.CallContext.LogicalSetData("c", null);
                HttpContext.Current = null;
                AppDomain.CurrentDomain.SetData(".appVPath", null);
                AppDomain.CurrentDomain.SetData(".appPath", null);
            }
        }
    }
}
