/*
 * Runs the case summary query against a real database. It saves a policy with one option coverage
 * through the site's context and puts a calculation response with total and per-coverage premiums
 * into a cache of its own. It then builds CaseSummaryQueryHandler with the kernel's helpers and
 * checks the payment mode, the totals and the single option line. The handler gets its context
 * through a factory that always returns the context the policy was saved in.
 */
using System;
using System.Threading.Tasks;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Core.Engines.Illustration.Responses.Caches;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Queries;
using Ninject;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using ShortBus;
using Xunit;

namespace Web.Tests
{
    public class CaseSummaryTests
    {
        /// <summary>
        /// Single-slot cache: Get returns the held response for any policy id, and Set replaces it.
        /// </summary>
        private class Cache : ICalcResponseCache
        {
            public IllustrationResponseQueryResponse Response;
            public IllustrationResponseQueryResponse Get(int policyId) => Response;
            public void Set(int policyId, IllustrationResponseQueryResponse response) => Response = response;
        }

        /// <summary>
        /// Hands back the one context whatever the type or schema asked for. Get&lt;T&gt; casts, so
        /// a T the context does not implement throws InvalidCastException.
        /// </summary>
        private class Factory : IFendeVanDbContextFactory
        {
            public IFendeVanDbContext Context;
            public T Get<T>() => (T)Context;
            public object Get(Type type) => Context;
            public IFendeVanDbContext Get(SchemaName schema = SchemaName.Common) => Context;
        }

        /// <summary>
        /// The site binds the web's summary query to its handler, which reads a policy saved in the
        /// database and its calculation results: the option chosen with its premiums, and the
        /// policy premiums.
        /// </summary>
        [Fact]
        public async Task Case_summary_lists_the_option_and_premiums_of_a_saved_policy()
        {
            SiteCatalog.Make();
            // Drops any request context a previous test left behind, so the kernel builds its
            // services outside a request.
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            // The connection is named here: once a test has run in a request, the configuration is read as the web's.
            var context = (FendeVanDbContext)kernel.Get<ICommonDbContext>();
            // Set before SaveChanges, which is the first call that opens the connection.
            context.Database.Connection.ConnectionString = "Data Source=127.0.0.1,14330;Initial Catalog=FendeVanWebTests;User ID=sa;Password=standin";
            var agent = new IPAAgentEx { IPA_ReseauId = 1, Code = "A1", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            var portfolio = new IPAPortfolioEx { Agent = agent };
            // CoverageType.Option is what should place this coverage among the summary's
            // CoveragesOptions.
            var coverage = new IPACoverageEx { CoverageType = CoverageType.Option, ProductCode = CoverageProductCode.OptionAutonomie, CoverageLivesType = CoverageLivesType.Individual, ShortName = "AUTONOMIE" };
            var policy = new IPAPolicyEx { Portfolio = portfolio, PolicyProductCode = "1037400001", PaymentMode = (int)PaymentMode.Monthly };
            policy.Coverages.Add(coverage);
            context.Set<Policy>().Add(policy);
            // SaveChanges assigns CoverageId and PolicyId. The result keys below and the query
            // both need these ids.
            context.SaveChanges();

            var calcResponse = new CalcResponse();
            calcResponse.Results.Add("PrimeAnnuelleTotaleVS", new CalcResponseResultValue { TypeOfValue = typeof(decimal), Value = 1200m });
            calcResponse.Results.Add("PrimeModaleTotaleVS", new CalcResponseResultValue { TypeOfValue = typeof(decimal), Value = 105m });
            // Per-coverage results are keyed by prefix plus id: with id 7,
            // "PrimeAnnuelle_Coverage_7" and "PrimeModale_Coverage_7".
            calcResponse.Results.Add($"PrimeAnnuelle_Coverage_{coverage.CoverageId}", new CalcResponseResultValue { TypeOfValue = typeof(decimal), Value = 1200m });
            calcResponse.Results.Add($"PrimeModale_Coverage_{coverage.CoverageId}", new CalcResponseResultValue { TypeOfValue = typeof(decimal), Value = 105m });
            // The site keeps calculation responses in the request's cache; here a cache of the test's own holds it.
            var dataProviderHelper = new DataProviderHelper(null, new Cache { Response = new IllustrationResponseQueryResponse { CalcResponse = calcResponse } });
            // Only proves the site binds the query to this handler. The handler used below is
            // built by hand so that it reads the test's factory and cache.
            Assert.IsType<CaseSummaryQueryHandler>(kernel.Get<IAsyncRequestHandler<CaseSummaryQuery, CaseSummaryQueryResponse>>());
            // The same dataProviderHelper goes to the DataProvider and to the handler, so both
            // read the one cached response.
            var handler = new CaseSummaryQueryHandler(new Factory { Context = context }, new DataProvider(dataProviderHelper), dataProviderHelper,
                kernel.Get<IIPACaseSummaryQueryHelper>(), kernel.Get<IProduitProtection>());

            var summary = await handler.HandleAsync(new CaseSummaryQuery { PolicyId = policy.PolicyId });

            // With a monthly payment mode the modal total of 105 is expected as MonthlyPremium,
            // and the annual total of 1200 as YearlyPremium.
            Assert.Equal(PaymentMode.Monthly, summary.PaymentMode);
            Assert.Equal(1200m, summary.YearlyPremium);
            Assert.Equal(105m, summary.MonthlyPremium);
            var line = Assert.Single(summary.CoveragesOptions);
            Assert.Equal(coverage.CoverageId, line.CoverageInfo.CoverageId);
            Assert.Equal(CoverageProductCode.OptionAutonomie, line.CoverageInfo.ProductCode);
            Assert.Equal(1200m, line.PrimeAnnuelle);
            Assert.Equal(105m, line.PrimeModale);
        }
    }
}
