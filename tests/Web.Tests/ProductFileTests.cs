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
    }
}
