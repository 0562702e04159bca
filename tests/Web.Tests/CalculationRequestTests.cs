/*
 * Runs the site's calculation path through its Ninject kernel. The first test saves an agent,
 * portfolio, policy, insured and protection through the IPA database context, sends
 * CreateIllustrationRequestCommand through the mediator inside a temporary request context, and
 * checks the TXLife XML it produces. The second test passes a literal calculation reply through
 * the cleaning stylesheet and the site's response builder. It then reads the values back through a
 * DataProvider fed by an in-memory cache.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;
using System.Xml.XPath;
using FendeVan.Clients.Quanedor.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Core.Engines.Illustration.Responses;
using FendeVan.Core.Engines.Illustration.Responses.Caches;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Transformation;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Illustration.Queries;
using Ninject;
using ShortBus;
using VALVIVIO.IPA.Service.Core.Models.Models.Calcul;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The Quanedor calculation request of a saved policy and the calculation's reply read back,
    /// through the site's kernel.
    /// </summary>
    public class CalculationRequestTests
    {
        /// <summary>
        /// Holds a single response and returns it for any policy id, so the data provider reads the
        /// built reply without a store behind it.
        /// </summary>
        private class Cache : ICalcResponseCache
        {
            public IllustrationResponseQueryResponse Response;
            public IllustrationResponseQueryResponse Get(int policyId) => Response;
            public void Set(int policyId, IllustrationResponseQueryResponse response) => Response = response;
        }

        /// <summary>
        /// Wrapping the path in XPath string() gives "" for a missing node instead of null, so a
        /// missing element fails the equality assertion rather than throwing.
        /// </summary>
        private static string Valeur(XNode noeud, string chemin) => (string)noeud.XPathEvaluate("string(" + chemin + ")");

        /// <summary>
        /// The request of a saved policy as the site sends it (CreateIllustrationRequestCommand, with
        /// the policy's product in the request's context as the site's filter puts it, and no key, as
        /// the reports and the proposal ask for it: it is stored as the illustration request), for a
        /// traditional policy with the product file's protection (10-year renewal, discounts turned
        /// off): the coverage carries, as the calculation's extractors read them, its id, plan code
        /// (the product's), amount, insured with the rating, and in its extension the rating date,
        /// sequence, exclusions, family, duration, parent, discount flag, adjustments and two
        /// supplementary plans; the policy carries its platform, province and rating extension.
        /// </summary>
        [Fact]
        public async Task Request_of_a_saved_policy_carries_what_the_calculation_reads()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            NinjectWebCommon.Start();
            var kernel = NinjectWebCommon.GetKernel();
            // Forces the static constructor of RequeteStatistiques to run now, before the context
            // is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FendeVan.Clients.Quanedor.Web.DataAccess.RequeteStatistiques).TypeHandle);
            var context = (IIPAFendeVanDbContext)kernel.Get<IFendeVanDbContextFactory>().Get(SchemaName.IPA);
            // Checks that the context is bound to the expected connection before anything is
            // saved.
            Assert.Contains("14330", ((System.Data.Entity.DbContext)context).Database.Connection.ConnectionString);
            // Eight hex characters of a new Guid follow "R", so each run saves a different agent
            // code.
            var agent = new IPAAgentEx { IPA_ReseauId = 1, Code = "R" + Guid.NewGuid().ToString("N").Substring(0, 8), CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            var portfolio = new IPAPortfolioEx { Agent = agent };
            var policy = new IPAPolicyEx { Portfolio = portfolio, PolicyProductCode = "1037400001", PaymentMode = (int)PaymentMode.Monthly, IPA_CodeProvince = 4, DesactiverCalculRabais = true };
            var insured = new Insured { Policy = policy, Participant = new IPAParticipantEx { Portfolio = portfolio, FirstName = "Anne", LastName = "Roy", Gender = "F", Age = 40 } };
            // LevelTermPeriod 10 comes back as the two "10" renewal durations below; the
            // adjustment -0.5 and duration 5 come back as "-0.500" and "5".
            var protection = new IPACoverageEx { CoverageType = CoverageType.Coverage, ProductCode = (CoverageProductCode)1037411010, CoverageLivesType = CoverageLivesType.Individual,
                LevelTermPeriod = 10, CoverageDuration = 40, IPA_DateTarification = new DateTime(2024, 3, 1), DureeAjustementPrime = 5, PoucentageAjustementCommission = -0.5m };
            // This premium-amount transaction is read back as InitCovAmt "100000.00".
            protection.CaseTransactions.Add(new CaseTransaction { TransactionType = CaseTransactionType.PremiumAmount, Amount = 100000m });
            // Class 3, tobacco use and rating 150 are read back on the LifeParticipant; tobacco
            // use true is expected as TobaccoPremiumBasis tc "2".
            protection.InsuredCoverages.Add(new IPAInsuredCoverageEx { Insured = insured, IPA_UWClass = 3, IPA_TobaccoUse = true, IPA_PermTableRating = 150 });
            policy.Insureds.Add(insured);
            policy.Coverages.Add(protection);
            context.Policies.Add(policy);
            // After the save, PolicyId and CoverageId hold the stored keys that the command and
            // the coverage id assertion use.
            context.SaveChanges();

            XDocument request;
            // As ReportTests: once a request's context is made, Mono reads the configuration as a web
            // application's, which has no host here; the test's own configuration system stands in.
            // The context flows with the handlers' awaits as the site's host makes it (stubs/xsp4).
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            // Stores the request context in the logical call context under "c"; the finally block
            // clears it again.
            System.Runtime.Remoting.Messaging.CallContext.LogicalSetData("c", HttpContext.Current);
            var systeme = typeof(System.Configuration.ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            // Replaces ConfigurationManager's private static configSystem field with a new
            // ClientConfigurationSystem, created through its non-public constructor.
            typeof(System.Configuration.ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, Activator.CreateInstance(systeme, true));
            try
            {
                kernel.Get<ISetCurrentInformationHelper>().SetCurrentUserContext(policy.PolicyId);
                var response = await kernel.Get<IMediator>().RequestAsync(new CreateIllustrationRequestCommand { PolicyId = policy.PolicyId });
                // A null Exception means the handler succeeded; only then is Data read.
                Assert.Null(response.Exception);
                request = response.Data.RequestDocument;
            }
            finally
            {
                // Clearing both here keeps this request context from reaching the next test, which
                // also sets HttpContext.Current to null itself.
                System.Runtime.Remoting.Messaging.CallContext.LogicalSetData("c", null);
                HttpContext.Current = null;
            }

            // Only one Policy element is expected under the holding; the later assertions read
            // relative to it.
            var policyElement = request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding/Policy");
            Assert.Equal("1037400001", (string)policyElement.Element("ProductCode"));
            Assert.Equal("4", Valeur(policyElement, "Jurisdiction/@tc"));
            Assert.Equal("0", Valeur(policyElement, "OLifEExtension/IndProdCPP"));
            Assert.Equal("0", Valeur(policyElement, "OLifEExtension/CodePaiementAbrege"));
            Assert.NotNull(policyElement.XPathSelectElement("OLifEExtension/DateTarification"));
            // Assert.Single also checks that the main protection is the only Life coverage in the
            // request.
            var main = Assert.Single(policyElement.XPathSelectElements("Life/Coverage"));
            // The id is "Coverage_" plus the stored CoverageId, the same form the reply uses in
            // CouvertureID.
            Assert.Equal($"Coverage_{protection.CoverageId}", (string)main.Attribute("id"));
            Assert.Equal("LT10I_1", (string)main.Element("ShortName"));
            Assert.Equal("100000.00", (string)main.Element("InitCovAmt"));
            Assert.Equal("2024-03-01", Valeur(main, "OLifEExtension/DateTarification"));
            Assert.Equal("0", Valeur(main, "OLifEExtension/SequenceCalcul"));
            Assert.Equal("0", Valeur(main, "OLifEExtension/ExclusionCalcul/@tc"));
            Assert.Equal("0", Valeur(main, "OLifEExtension/ExclusionExoInv/@tc"));
            Assert.Equal("2", Valeur(main, "OLifEExtension/ProductTypeCode"));
            Assert.Equal("40", Valeur(main, "OLifEExtension/CoverageDuration"));
            // Value is read without string(), so this also checks that the element exists: the
            // main coverage has an empty parent id.
            Assert.Equal("", main.XPathSelectElement("OLifEExtension/ParentCoverageID").Value);
            Assert.Equal("0", Valeur(main, "OLifEExtension/IndicateurRMCPotentiel/@tc"));
            Assert.Equal("-0.500", Valeur(main, "OLifEExtension/PourcentageAjustementCommission"));
            Assert.Equal("5", Valeur(main, "OLifEExtension/DureeAjustementPrime"));
            // Both supplementary plans carry the protection's 10-year renewal.
            Assert.Equal(new[] { "10", "10" }, main.XPathSelectElements("OLifEExtension/CodePlanSupp/DureeRenouvellementPrimes").Select(e => e.Value));
            // Counts only the CodePlanSupp elements that have both a CodePlan and a Bareme child.
            Assert.Equal(2, main.XPathSelectElements("OLifEExtension/CodePlanSupp[CodePlan and Bareme]").Count());
            var participant = main.Element("LifeParticipant");
            Assert.Equal("3", Valeur(participant, "UnderwritingClass/@tc"));
            Assert.Equal("2", Valeur(participant, "TobaccoPremiumBasis/@tc"));
            Assert.Equal("150", (string)participant.Element("PermTableRating"));
            // No flat extra is set on the insured coverage, and it is expected as "0".
            Assert.Equal("0", (string)participant.Element("TempFlatExtraAmt"));
        }

        /// <summary>
        /// A reply of the calculation, cleaned by the site's stylesheet (its namespace declarations
        /// go), read back by the site's response into the keys the data provider reads: the
        /// coverage's premiums, the totals, a rider's total, the messages and the global projection.
        /// </summary>
        [Fact]
        public void Calculation_reply_is_read_back_into_the_keys_the_data_provider_reads()
        {
            // Starts without the first test's request context, so the transformation and response
            // run outside any request.
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            // The root carries xsi and xsd namespace declarations that the cleaning stylesheet is
            // expected to remove.
            const string reply = "<?xml version='1.0' encoding='utf-16'?>" +
                "<Illustration xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xmlns:xsd='http://www.w3.org/2001/XMLSchema'>" +
                "  <Couvertures><Couverture CouvertureID='Coverage_7'><PrimeAnnuelle>1200.50</PrimeAnnuelle><PrimeModale>105</PrimeModale></Couverture></Couvertures>" +
                "  <ProjectionGlobale><Colonnes><Colonne NomColonne='AnneePolice'><Valeurs><Valeur>1</Valeur><Valeur>2</Valeur></Valeurs></Colonne></Colonnes></ProjectionGlobale>" +
                "  <ValeursGlobales><PrimeAnnuelleTotaleVS>1230.50</PrimeAnnuelleTotaleVS><IndicateurRMC>1</IndicateurRMC>" +
                "    <Avenants><Avenant TypeAvenant='1037448601'><PrimeAnnuelleTotaleAvenant>30</PrimeAnnuelleTotaleAvenant></Avenant></Avenants></ValeursGlobales>" +
                "  <Messages><Message><NoMessage>12</NoMessage><Severite>A</Severite><IdProtection>Coverage_7</IdProtection><Parametres><Parametre>65</Parametre></Parametres></Message></Messages>" +
                "</Illustration>";
            // Only checks that the V10-to-V8 stylesheet is embedded in the TransformationTool
            // assembly; it is not applied here.
            Assert.NotNull(typeof(TransformationTool).Assembly.GetManifestResourceStream("FendeVan.Core.Engines.Illustration.Responses.Transformations.Templates.Response_AsXML_V10_TO_V8.xsl"));

            var cleaned = kernel.Get<ITransformationTool>().ApplyTransform("FendeVan.Core.Engines.Illustration.Responses.Transformations.Templates.Clean_Response.xslt", reply);
            var calcResponse = kernel.Get<IResponse>().BuildResponse(cleaned);
            // The helper's first dependency is null; the cache supplies the built reply whatever
            // the policy id.
            var dataProvider = new DataProvider(new DataProviderHelper(null, new Cache { Response = new IllustrationResponseQueryResponse { CalcResponse = calcResponse } }));

            Assert.DoesNotContain("xmlns", cleaned.ToString());
            // Coverage id 7 matches the "Coverage_7" suffix in the reply; 1200.50 is read as a
            // decimal.
            Assert.Equal(1200.50m, dataProvider.GetValue(1, "PrimeAnnuelle", 7, EntityType.Coverage).Value);
            Assert.Equal(105, dataProvider.GetValue(1, "PrimeModale", 7, EntityType.Coverage).Value);
            Assert.Equal(1230.50m, dataProvider.GetScalarValue(1, "PrimeAnnuelleTotaleVS").Result.Value);
            // IndicateurRMC 1 is read as true.
            Assert.True(dataProvider.GetCalcFlag(1, "IndicateurRMC").Result);
            // A rider's total is keyed by the element name, "_" and the rider's TypeAvenant.
            Assert.Equal(30, dataProvider.GetScalarValue(1, "PrimeAnnuelleTotaleAvenant_1037448601").Result.Value);
            var message = Assert.Single(((Messages)dataProvider.GetScalarValue(1, "Messages").Result.Value).ListeMessage);
            // Every message field is read back as a string, including the single parameter.
            Assert.Equal(new object[] { "12", "A", "Coverage_7", "65" }, new[] { message.NoMessage, message.Severite, message.IdProtection, message.Parametres.Single() });
            // ProjectionsGlobales gives the column names, and each name then keys its values
            // parsed as decimals, here 1 and 2.
            Assert.Equal(new[] { "AnneePolice" }, dataProvider.GetValue(1, "ProjectionsGlobales").Value);
            Assert.Equal(new[] { 1m, 2m }, dataProvider.GetArrayDecimalValues(1, new[] { "AnneePolice" })["AnneePolice"]);
        }
    }
}
