using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Agents.Common;
using Ninject;
using ShortBus;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Core.Models.Models;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Engines.IIllustrationServer;
using Xunit;
using IIllustrationServer = FendeVan.Engine.Library.Interface.IIllustrationServer;

namespace Calcul.Tests
{
    /// <summary>
    /// A policy's request sent to the calculation server the site binds (its kernel fills the
    /// calculation kernel), priced from the rows of 018's Calcul.sql loaded in the tests' catalog.
    /// </summary>
    [Collection("Calcul")]
    public class CalculIllustrationServerTests
    {
        /// <summary>Reads the tests' connection string (App.config) outside a request.</summary>
        private class Lecteur : CalculDataReader
        {
            private readonly string _chaine;
            public Lecteur(string chaine) { _chaine = chaine; }
            public override string ObtenirConnectionString() => _chaine;
        }

        private static readonly Lazy<IIllustrationServer> Serveur = new Lazy<IIllustrationServer>(() =>
        {
            HttpContext.Current = null;
            string chaine = ConfigurationManager.ConnectionStrings["Calcul"].ConnectionString;
            var maitre = new SqlConnectionStringBuilder(chaine);
            string catalogue = maitre.InitialCatalog;
            maitre.InitialCatalog = "master";
            Executer(maitre.ConnectionString, "IF DB_ID(N'" + catalogue + "') IS NULL CREATE DATABASE [" + catalogue + "]");
            Executer(chaine, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Calcul.sql")));
            var serveur = NinjectWebCommon.GetKernel().Get<IIllustrationServer>();
            // Once a request has an HttpContext, Mono's configuration no longer reads App.config's
            // connection strings: the reader is handed the one read here.
            InjectionKernel.Instance.Rebind<ICalculDataReader>().ToConstant(new Lecteur(chaine));
            Common.Logging.LogManager.GetLogger<CalculIllustrationServerTests>();
            return serveur;
        });

        private static void Executer(string chaine, string sql)
        {
            using (var connexion = new SqlConnection(chaine))
            {
                connexion.Open();
                new SqlCommand(sql, connexion).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A request in the shape 024's and 027's extractors read: one coverage (ShortName
        /// CODE_VERSION, family in ProductTypeCode) on one 40-year-old man, non-smoker (class 21),
        /// in province 110, as the site sends them.
        /// </summary>
        private static XDocument Requete(int plateforme, string produit, int famille, decimal montant, string couverture = "", string police = "", string transactions = "")
        {
            string code = produit.Split('_')[0];
            return XDocument.Parse($@"<TXLife><TXLifeRequest><IllustrationRequest>{transactions}</IllustrationRequest><OLifE><Holding><Policy>
  <ProductCode>{plateforme}</ProductCode><IssueDate>2024-01-15</IssueDate><PaymentMode tc=""1""/><Jurisdiction tc=""110""/>
  <Life><DivType tc=""2""/><Coverage id=""Coverage_1""><ShortName>{produit}</ShortName><ProductCode>1037419001</ProductCode><LivesType tc=""1""/><EffDate>2024-01-15</EffDate><InitCovAmt>{montant}</InitCovAmt>{couverture}
    <LifeParticipant PartyID=""Party_1""><IssueAge>40</IssueAge><IssueGender tc=""1""/><TobaccoPremiumBasis tc=""1""/><UnderwritingClass tc=""21""/>
      <PermTableRating>0</PermTableRating><TempFlatExtraAmt>0</TempFlatExtraAmt><TempFlatExtraDuration>0</TempFlatExtraDuration><EmploymentClass tc=""1""/></LifeParticipant>
    <OLifEExtension><SequenceCalcul>1</SequenceCalcul><ExclusionCalcul tc=""0""/><ParentCoverageID/><ProductTypeCode>{famille}</ProductTypeCode>
      <DateTarification>2024-01-15</DateTarification><ExclusionExoInv tc=""0""/><DureeAjustementPrime>0</DureeAjustementPrime>
      <PourcentageAjustementCommission>0</PourcentageAjustementCommission><IndicateurRMCPotentiel tc=""0""/><CoverageDuration>10</CoverageDuration>
      <CodePlanSupp><Type tc=""0""/><CodePlan>{code}</CodePlan><Bareme>1</Bareme><DureeRenouvellementPrimes>0</DureeRenouvellementPrimes></CodePlanSupp>
      <CodePlanSupp><CodePlan/><Bareme/></CodePlanSupp></OLifEExtension></Coverage></Life>
  <OLifEExtension>{police}<DateTarification>2024-01-15</DateTarification><TauxCapitalisation>0</TauxCapitalisation><PourcentageBoni>0</PourcentageBoni>
    <EchelleCommission tc=""1""/><IndicateurFraisBaseSurCouverture tc=""0""/><IndicateurFraisSupplementaire tc=""0""/><CalculTriRachat>false</CalculTriRachat>
    <CalculTriDeces>false</CalculTriDeces><MontantSupplementAssurance>0</MontantSupplementAssurance><CodePaiementAbrege>0</CodePaiementAbrege>
    <DureePaiementAbrege>0</DureePaiementAbrege><IndProdCPP>0</IndProdCPP><CodeNbreEnfants>0</CodeNbreEnfants></OLifEExtension>
</Policy></Holding></OLifE></TXLifeRequest></TXLife>");
        }

        private static XElement Calculer(XDocument requete, bool projection)
        {
            var serveur = Serveur.Value;
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            try
            {
                HttpContext.Current.Items["CalculProjection"] = projection;
                var reponse = serveur.ProcessIllustrationRequest(requete).Result;
                Assert.True(reponse.IsProcessSuccessful, reponse.ProcessException?.ToString());
                return XElement.Parse(reponse.Response);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        /// <summary>
        /// Term LT10I_1 (platform 1037400001, family 2), 250,000: the COI rate of age 40 in the
        /// script, 0.60 + 0.004 x 40 x 40 = 7.00 per 1000, times 250 units = 1,750, plus the base
        /// policy fee of 60 = 1,810 a year; monthly, 1,810 x 0.0875 = 158.38. The projection runs
        /// the 10 years of the term, tax projection included.
        /// </summary>
        [Fact]
        public void Traditional_term_premium_comes_from_the_rates_of_the_catalog()
        {
            var requete = Requete(1037400001, "LT10I_1", 2, 250000m);

            var sommaire = Calculer(requete, false).Element("Couvertures").Element("Couverture");
            Assert.Equal(1810m, (decimal)sommaire.Element("PrimeAnnuelle"));
            Assert.Equal(158.38m, (decimal)sommaire.Element("PrimeModale"));

            var projection = Calculer(requete, true);
            var ages = projection.Descendants("Colonne").First(c => (string)c.Attribute("NomColonne") == "Age").Descendants("Valeur");
            Assert.Equal(Enumerable.Range(41, 10), ages.Select(a => (int)a));
        }

        /// <summary>
        /// The commission report's calculation (the site's commission server, as 014's
        /// CreerRapportCommissionCommandHandler sends it the request) of the disability protection
        /// (platform 1037400004, its family 1037443000: 024's temporary disability workflow) of
        /// 2,000, whose premium is 840 (20 units at 42.00, the rate of age 40), and of the health
        /// care plan (1037400005: the platform's workflow, its family's rates) of 920: the plans'
        /// career rates of the catalog's first year, 30 % and 20 %, apply to the premiums.
        /// </summary>
        [Theory]
        [InlineData(1037400004, "MGTemporaireM1_1", 1037443000, 2000, 840, 30, 252)]
        [InlineData(1037400005, "GRPSanteM_1", 1037451000, 1, 920, 20, 184)]
        public void Commission_is_calculated_on_the_premium_of_the_platform_coverage(int plateforme, string produit, int famille, int montant, int prime, int taux, int commission)
        {
            _ = Serveur.Value;
            string periodes = @"<BenefitPeriod tc=""2""/><EliminationPeriod tc=""90""/><ElimPeriodAcc tc=""90""/>";

            var reponse = NinjectWebCommon.GetKernel().Get<ICommissionIllustrationServer>().CalculerCommissions(Requete(plateforme, produit, famille, montant, periodes));

            Assert.True(reponse.IsProcessSuccessful, reponse.ProcessException?.ToString());
            var couverture = XElement.Parse(reponse.Response).Element("Couvertures").Element("Couverture");
            Assert.Equal(prime, (decimal)couverture.Element("PrimeCommissionable"));
            Assert.Equal(taux, (decimal)couverture.Element("TauxDeCommission"));
            Assert.Equal(commission, (decimal)couverture.Element("MontantCommission"));
        }

        /// <summary>
        /// The results tab's columns of the term platform (the migrations' Script_LMG) are named as
        /// the calculation names the columns of its projection, so the tab shows their values: the
        /// premium paid each year (1,810) and the insured amount.
        /// </summary>
        [Fact]
        public void Results_tab_columns_are_those_of_the_calculation()
        {
            _ = Serveur.Value;
            Web.Tests.SiteCatalog.Make();
            List<string> colonnes;
            using (var contexte = (IIPAFendeVanDbContext)NinjectWebCommon.GetKernel().Get<IFendeVanDbContextFactory>().Get(SchemaName.IPA))
            {
                colonnes = contexte.IPAColonneProjection.Where(c => c.CodePlateforme == 1037400001).Select(c => c.Nom).ToList();
            }

            var calcul = Calculer(Requete(1037400001, "LT10I_1", 2, 250000m), true).Descendants("ProjectionGlobale").Elements("Colonnes").Elements("Colonne").ToDictionary(c => (string)c.Attribute("NomColonne"));

            Assert.All(colonnes, nom => Assert.True(calcul.ContainsKey(nom), nom));
            Assert.Equal(1810m, (decimal)calcul["PrimeAnnuelleVersee"].Descendants("Valeur").First());
        }

        /// <summary>
        /// The option GRPD of the term protection (platform 1037400001) has its plan code in the
        /// product file, which the catalog prices (the term's fee, 60 a year, alone in the request).
        /// Without one, an option chosen on the products tab stopped the calculation of the whole
        /// illustration (product "_" not found).
        /// </summary>
        [Fact]
        public void Option_of_the_term_protection_is_priced_by_its_plan_code()
        {
            _ = Serveur.Value;
            Web.Tests.SiteCatalog.Make();
            var codePlan = NinjectWebCommon.GetKernel().Get<VALVIVIO.IPA.Service.Produit.Interface.Service.IGestionCodeDePlan>()
                .ObtenirDefinition((CoverageProductCode)1037418200, DateTime.Today, "1037400001").Donnees.IPAListeCodePlan.Single();

            var option = Calculer(Requete(1037400001, codePlan.IPACodePlan + "_" + codePlan.IPABareme, 2, 50000m), false).Element("Couvertures").Element("Couverture");

            Assert.Equal(60m, (decimal)option.Element("PrimeAnnuelle"));
        }

        /// <summary>
        /// A new illustration as the site creates it (InitContexte: the platform's default family and
        /// protection of 100,000 on a new insured, a man of 40, non-smoker, monthly, in Québec), with
        /// what a user enters on the other pages, and its summary refreshed as the Sommaire page does
        /// (the request 014 builds, the calculation, the reply read back): the case summary.
        /// </summary>
        private static async Task<CaseSummaryQueryResponse> SommaireNouvelleIllustration(string plateforme, PolicyProductType famille, Action<IIPAFendeVanDbContext, int> saisie)
        {
            _ = Serveur.Value;
            Web.Tests.SiteCatalog.Make();
            var kernel = NinjectWebCommon.GetKernel();
            // Once a request's context has been made, Mono reads the configuration as a web
            // application's (here without a host): the process's own configuration is put back.
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            var agent = new IPAAgentEx { IPA_ReseauId = 1, Code = "C" + Guid.NewGuid().ToString("N").Substring(0, 8), CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            using (var contexte = kernel.Get<IFendeVanDbContextFactory>().Get(SchemaName.IPA))
            {
                contexte.BusinessCards.Add(new IPABusinessCardEx { Agent = agent, FirstName = "Marie", LastName = "Tremblay", IPA_CodeProvince = 110 });
                await contexte.SaveChangesAsync();
            }
            // As the site's host makes it, the request's context flows with the awaits.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/fr", ""), new HttpResponse(TextWriter.Null));
            CallContext.LogicalSetData("c", HttpContext.Current);
            var culture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-CA");
            try
            {
                HttpContext.Current.Items["CurrentAgent"] = new AgentInformation { AgentId = agent.AgentId, Code = agent.Code };
                var police = (await kernel.Get<IIllustration>().CreerIllustration(new CreerIllustrationRequete { CodePlateforme = plateforme, Famille = famille })).Donnees;
                using (var contexte = (IIPAFendeVanDbContext)kernel.Get<IFendeVanDbContextFactory>().Get(SchemaName.IPA))
                {
                    saisie(contexte, police.PolicyId);
                    contexte.SaveChanges();
                }
                kernel.Get<ISetCurrentInformationHelper>().SetCurrentUserContext(police.PolicyId);
                var mediator = kernel.Get<IMediator>();
                Assert.Equal(0, (await mediator.RequestThrowAsync(new IPAActualiserPrimesCommand { PolicyId = police.PolicyId, ConnectionId = "" })).Data.CodeRetour);
                return (await mediator.RequestThrowAsync(new CaseSummaryQuery { PolicyId = police.PolicyId })).Data;
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                CallContext.LogicalSetData("c", null);
                HttpContext.Current = null;
            }
        }

        /// <summary>
        /// A new traditional illustration (024): LT10I_1 at 40, 7.00 per 1000 times 100 units plus
        /// the policy fee of 60 = 760 a year; 760 x 0.0875 = 66.50 a month.
        /// </summary>
        [Fact]
        public async Task New_illustration_premium_comes_from_the_rates_of_the_catalog()
        {
            var sommaire = await SommaireNouvelleIllustration("1037400001", PolicyProductType.OLI_PRODTYPE_TERM, (contexte, policeId) => { });

            var protection = Assert.Single(sommaire.Coverages);
            Assert.Equal("LT10", protection.CoverageInfo.CodeProtection);
            Assert.Equal(760m, protection.PrimeAnnuelle);
            Assert.Equal(66.50m, protection.PrimeModale);
        }

        /// <summary>
        /// A special quotation's premium adjustment, as the Cotation tab saves it on the coverage
        /// (90 %, for the platform's default DureeAjustementPrime of 10 years, as a new coverage
        /// takes it), reaches the premium through 014's request and 024's summary: 90 % of the 700
        /// less the policy fee, plus the fee of 60 = 690 a year, 60.38 a month. For 0 years it
        /// applies to no year: 760.
        /// </summary>
        [Theory]
        [InlineData(null, 690, 60.38)]
        [InlineData(0, 760, 66.50)]
        public async Task Special_quotation_premium_adjustment_applies_for_its_years(int? duree, int annuelle, double modale)
        {
            var sommaire = await SommaireNouvelleIllustration("1037400001", PolicyProductType.OLI_PRODTYPE_TERM, (contexte, policeId) =>
            {
                contexte.IPAPolicyEx.Single(p => p.PolicyId == policeId).EstCotationSpeciale = true;
                var couverture = contexte.IPACoverageEx.Single(c => c.PolicyId == policeId);
                couverture.EstCotationSpeciale = true;
                couverture.PourcentageAjustementPrime = 90m;
                couverture.DureeAjustementPrime = duree ?? couverture.DureeAjustementPrime;
            });

            var protection = Assert.Single(sommaire.Coverages);
            Assert.Equal((decimal)annuelle, protection.PrimeAnnuelle);
            Assert.Equal((decimal)modale, protection.PrimeModale);
        }

        /// <summary>
        /// A guarantee chosen on a new term illustration, as the products tab adds it (its root, and
        /// its line on the insured at the minimum amount, 10,000): the line is priced under its plan
        /// code GAC10, 7.00 per 1000 times 10 units plus the secondary policy fee of 30 = 100, beside
        /// the protection's 760; the summary shows the line's amount (its face amount transaction). The root, which covers no insured, stopped the whole calculation.
        /// </summary>
        [Fact]
        public async Task Guarantee_chosen_on_the_products_tab_is_priced_with_the_protection()
        {
            var sommaire = await SommaireNouvelleIllustration("1037400001", PolicyProductType.OLI_PRODTYPE_TERM, (contexte, policeId) =>
                NinjectWebCommon.GetKernel().Get<VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IGarantie>()
                    .AjouterGarantie(new VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.AjouterGarantieRequete { PoliceId = policeId, ProductCode = "1037419001" }).Wait());

            Assert.True(sommaire.CalcResultsAreUpToDate);
            var garantie = Assert.Single(sommaire.OptionalBenefits);
            Assert.Equal(100m, garantie.PrimeAnnuelle);
            Assert.Equal(10000m, garantie.CoverageInfo.SolvedAmount);
            Assert.Equal(860m, sommaire.YearlyPremium);
        }

        /// <summary>
        /// A new universal life illustration (027), its deposit in the default mode (the minimum
        /// annual deposit) and its savings in the default portfolio's fund: VT10I_1's cost of
        /// insurance at 40 is 60.38 a month, the deposit covers it and the premium tax of Québec
        /// (3.48 %: 60.38 x 0.0348 / 0.9652 = 2.17).
        /// </summary>
        [Fact]
        public async Task New_universal_life_illustration_deposit_covers_the_cost_of_insurance_and_its_tax()
        {
            var sommaire = await SommaireNouvelleIllustration("1037400002", PolicyProductType.OLI_PRODTYPE_TERM, (contexte, policeId) => { });

            Assert.Equal(60.38m, sommaire.DonneesSommaireVU.CoutAssuranceMensuel);
            Assert.Equal(62.55m, sommaire.DonneesSommaireVU.DepotMensuel);
        }

        /// <summary>
        /// The other four platforms each price their coverage from the script's rows: universal life
        /// (027, its own coverages and cost of insurance), participating whole life (a projection
        /// in any case), disability and health care (a summary in any case).
        /// </summary>
        [Theory]
        [InlineData(1037400002, "VT10I_1", 2, 250000, "CoutAssuranceAnnuel")]
        [InlineData(1037400003, "PAR20_1", 1, 250000, "PrimeAnnuelle")]
        [InlineData(1037400004, "MGTemporaireM1_1", 1037441000, 3000, "PrimeAnnuelle")]
        [InlineData(1037400005, "GRPSanteM_1", 1037451000, 1, "PrimeAnnuelle")]
        public void Each_platform_prices_its_coverage_from_the_catalog(int plateforme, string produit, int famille, int montant, string prime)
        {
            string transactions = @"<IllustrationTxn><IllusTxnPrimaryType tc=""3""/><IllusTxnSecondaryType tc=""34""/><IllusTxnAmt>0</IllusTxnAmt></IllustrationTxn>
                <IllustrationTxn><IllusTxnPrimaryType tc=""8""/><IllusTxnSecondaryType tc=""82""/><IllusTxnAmt>4</IllusTxnAmt><OLifEExtension><StartDuration>1</StartDuration><EndDuration>100</EndDuration></OLifEExtension></IllustrationTxn>";
            string periodes = @"<BenefitPeriod tc=""2""/><EliminationPeriod tc=""90""/><ElimPeriodAcc tc=""90""/>";

            var reponse = Calculer(Requete(plateforme, produit, famille, montant, periodes, transactions: transactions), true);

            Assert.True((decimal)reponse.Element("Couvertures").Element("Couverture").Element(prime) > 0m, reponse.ToString());
        }
    }
}
