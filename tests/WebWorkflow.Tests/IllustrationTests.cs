using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.Entity;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries;
using SaveAsPortfolioCommand = FendeVan.Core.Workflows.Portfolios.Commands.SaveAsPortfolioCommand;
using SavePortfolioCommand = FendeVan.Core.Workflows.Portfolios.Commands.SavePortfolioCommand;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Controllers;
using RechercheRepresentantViewModel = FendeVan.Clients.Quanedor.Web.Models.RechercheRepresentantViewModel;
using ApparierReferenceViewModel = FendeVan.Clients.Quanedor.Web.Models.ApparierReferenceViewModel;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Agents.Queries;
using Ninject;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using ShortBus;
using Xunit;

namespace WebWorkflow.Tests
{
    /// <summary>
    /// The illustration's screens, through the site's kernel: the external creation
    /// (IllustrationExt), the save and rename into the saved copies that the search reads, their
    /// opening, and the duplicate.
    /// </summary>
    public class IllustrationTests
    {
        private const string Cle = "cle-validation-locale";

        private class Requete : HttpRequestBase
        {
            public Stream Corps;
            public NameValueCollection Variables = new NameValueCollection();
            public override Stream InputStream => Corps;
            public override NameValueCollection ServerVariables => Variables;
        }

        private class Contexte : HttpContextBase
        {
            public Requete Demande = new Requete();
            public override HttpRequestBase Request => Demande;
        }

        /// <summary>
        /// Posts the JSON to IllustrationExtController.CreerIllustrationExt with the key, as the
        /// external creator does; answers its Success and Transaction.
        /// </summary>
        private static (string Succes, int Transaction) CreerIllustrationExt(IKernel kernel, string json, string cle)
        {
            var contexte = new Contexte();
            contexte.Demande.Corps = new MemoryStream(Encoding.UTF8.GetBytes(json));
            contexte.Demande.Variables["HTTP_API_KEY"] = cle;
            var controleur = kernel.Get<IllustrationExtController>();
            controleur.ControllerContext = new ControllerContext(contexte, new RouteData(), controleur);
            var donnees = ((JsonResult)controleur.CreerIllustrationExt().Result).Data;
            var transaction = donnees.GetType().GetProperty("Transaction")?.GetValue(donnees);
            return ((string)donnees.GetType().GetProperty("Success").GetValue(donnees), transaction == null ? 0 : (int)transaction);
        }

        /// <summary>The AutoMapper maps, as the site's start (Global.asax) makes them, once.</summary>
        private static readonly Lazy<bool> Cartes = new Lazy<bool>(() =>
        {
            FendeVan.Core.Infrastructure.AutoMapper.AutoMapperConfiguration.Configure();
            FendeVan.Clients.Quanedor.Core.Infrastructure.AutoMapper.AutoMapperConfiguration.Configure();
            FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.AutoMapperConfiguration.Configure();
            return true;
        });

        /// <summary>
        /// The site's kernel and catalog (made by the migrations at the site's start: the reference
        /// rows, the stored procedures the copy of a policy reads), with the sample representatives
        /// (App_Data/Representants.sql).
        /// </summary>
        internal static IKernel Kernel()
        {
            Web.Tests.SiteCatalog.Make();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            Assert.True(Cartes.Value);
            // Before any calculation opens the catalog: a failed open would be kept by the pool.
            Assert.True(Calcul.Value);
            using (var connexion = new SqlConnection(ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString))
            {
                connexion.Open();
                new SqlCommand(File.ReadAllText(Path.Combine("App_Data", "Representants.sql")), connexion).ExecuteNonQuery();
            }
            return kernel;
        }

        /// <summary>
        /// The calculation catalog (connection "Calcul", the tests' own), loaded once a run with
        /// 018's Calcul.sql (sample rates), as the README's start loads the site's.
        /// </summary>
        private static readonly Lazy<bool> Calcul = new Lazy<bool>(() =>
        {
            var chaine = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["Calcul"].ConnectionString);
            var catalogue = chaine.InitialCatalog;
            chaine.InitialCatalog = "master";
            using (var connexion = new SqlConnection(chaine.ConnectionString))
            {
                connexion.Open();
                new SqlCommand("IF DB_ID(N'" + catalogue + "') IS NULL CREATE DATABASE [" + catalogue + "]", connexion).ExecuteNonQuery();
            }
            chaine.InitialCatalog = catalogue;
            using (var connexion = new SqlConnection(chaine.ConnectionString))
            {
                connexion.Open();
                new SqlCommand(File.ReadAllText("Calcul.sql"), connexion).ExecuteNonQuery();
            }
            return true;
        });

        /// <summary>
        /// A request's context (the IPA services keep the current illustration in its items), kept
        /// across the awaits as stubs/xsp4 keeps it; once one is made, Mono's System.Web reads the
        /// configuration as a web application's, which has no host here: the test's own (App.config)
        /// is put in its place, as in Web.Tests' ReportTests.
        /// </summary>
        internal static void OuvrirRequete()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()))
            {
                User = new GenericPrincipal(new GenericIdentity("REP0001"), new string[0])
            };
            System.Runtime.Remoting.Messaging.CallContext.LogicalSetData("c", HttpContext.Current);
            var systeme = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(systeme, true));
        }

        internal static void FermerRequete()
        {
            System.Runtime.Remoting.Messaging.CallContext.FreeNamedDataSlot("c");
            HttpContext.Current = null;
        }

        internal static IIPAFendeVanDbContext Commun(IKernel kernel) => (IIPAFendeVanDbContext)kernel.Get<IFendeVanDbContextFactory>().Get(SchemaName.Common);

        private static IPASnapshotDbContext Sauvegardes(IKernel kernel) => (IPASnapshotDbContext)kernel.Get<IFendeVanDbContextFactory>().Get(SchemaName.Snapshot);

        /// <summary>
        /// A new illustration of the platform and family, as InitContexte creates it, made the
        /// request's current one (as the site's filter does for the page of an illustration).
        /// </summary>
        internal static async Task<IPAPolicyEx> NouvelleIllustration(IKernel kernel, string plateforme, PolicyProductType famille)
        {
            var requete = kernel.Get<IAssembleurRequete>().AssemblerCreerIllustrationRequete(plateforme, null, famille, string.Empty, string.Empty, null, false);
            var police = (await kernel.Get<IIllustration>().CreerIllustration(requete)).Donnees;
            HttpContext.Current.Items["PolicyId"] = police.PolicyId;
            HttpContext.Current.Items["PortfolioId"] = police.PortfolioId;
            return police;
        }

        private static decimal? Montant(IFendeVanDbContext contexte, int policeId) =>
            contexte.CaseTransactions.Where(t => t.Coverage.PolicyId == policeId).Select(t => t.Amount).Single();

        /// <summary>
        /// IllustrationExt creates, for the representative of the agent code, an illustration of the
        /// default platform with the client and the matching reference sent; a wrong key is refused.
        /// </summary>
        [Fact]
        public void External_creation_makes_the_illustration_of_the_agent_with_its_client_and_reference()
        {
            var kernel = Kernel();
            const string json = "{\"NumeroReferenceAppariement\":\"REF-0001\",\"NumeroABF\":12345,\"CodeAgent\":\"REP0001\",\"TransitSource\":\"00001\",\"TransitRemunere\":\"00002\",\"CodeOrigineCapsil\":\"QC\"," +
                                "\"Clients\":[{\"Prenom\":\"Luc\",\"Nom\":\"Bouchard\",\"Sexe\":\"M\",\"DateNaissance\":\"1980-05-01T00:00:00\",\"EstFumeur\":false,\"EstPreneur\":true}]}";

            Assert.Equal("401", CreerIllustrationExt(kernel, json, "mauvaise-cle").Succes);
            OuvrirRequete();
            (string, int) creation;
            try
            {
                creation = CreerIllustrationExt(kernel, json, Cle);
            }
            finally
            {
                FermerRequete();
            }
            var (succes, policeId) = creation;

            Assert.Equal("0", succes);
            using (var contexte = Commun(kernel))
            {
                var police = contexte.IPAPolicyEx.Include(p => p.Portfolio.Agent).Include(p => p.Insureds.Select(i => i.Participant)).Include(p => p.ReferenceAppariement).Single(p => p.PolicyId == policeId);
                Assert.Equal("1037400001", police.PolicyProductCode);
                Assert.Equal("REP0001", police.Portfolio.Agent.Code);
                Assert.Equal(12345, police.NumeroAbf);
                Assert.Equal("REF-0001", police.ReferenceAppariement.NumeroReferenceAppariement);
                Assert.Equal("Bouchard", police.Insureds.Single().Participant.LastName);
            }
        }
        /// <summary>
        /// A universal life illustration saved (SauvegarderPortefolio) then renamed
        /// (RenommerIllustration) is copied to the saved copies with its savings and its coverage (an
        /// IPA coverage) with its amount under its new name, where the search (RechercheSimple) finds
        /// it by that name.
        /// </summary>
        [Fact]
        public async Task Saved_illustration_keeps_its_savings_and_amount_and_is_found_under_its_new_name()
        {
            var kernel = Kernel();
            OuvrirRequete();
            try
            {
                var police = await NouvelleIllustration(kernel, "1037400002", (PolicyProductType)2);
                var agentId = kernel.Get<ICurrentInformationService>().GetCurrentAgentSync().AgentId;
                var mediator = kernel.Get<IMediator>();

                await mediator.RequestThrowAsync(new SavePortfolioCommand { AgentId = agentId, PortfolioId = police.PortfolioId, CaseName = "Épargne Roy", ConnectionId = "1", SourceSchema = SchemaName.Common, DestinationSchema = SchemaName.Snapshot });
                Assert.True((await kernel.Get<IIllustration>().ModifierIllustration(kernel.Get<IAssembleurRequete>().AssemblerRenommerIllustrationRequete(police.PortfolioId, "Épargne Roy 2"))).EstSucces);

                using (var commun = Commun(kernel))
                using (var sauvegardes = Sauvegardes(kernel))
                {
                    var epargne = commun.IPAPolicyEx.Single(p => p.PolicyId == police.PolicyId).IdEpargne;
                    Assert.NotNull(epargne);
                    Assert.Equal(epargne, sauvegardes.IPAPolicyEx.Include(p => p.IPAEpargne).Single(p => p.PolicyId == police.PolicyId).IPAEpargne.IdEpargne);
                    Assert.Equal(Montant(commun, police.PolicyId), Montant(sauvegardes, police.PolicyId));
                    // The coverage is saved as an IPA coverage, with its own columns (the statistics read them).
                    Assert.False(sauvegardes.Set<IPACoverageEx>().Single(c => c.PolicyId == police.PolicyId).EstCotationSpeciale);
                    Assert.Equal("EPARGNEROY2", sauvegardes.IPAPortfolioEx.Single(p => p.PortfolioId == police.PortfolioId).IPA_NomIllustrationRecherche);
                }
                var recherche = await mediator.RequestThrowAsync(new RechercherIllustrationsQuery { ItemsPerPage = 50, AgentConnecte = agentId, SourceSchema = SchemaName.Laferriere, NomIllustration = "roy 2" });
                Assert.Contains(recherche.Data.Resultats, r => r.PortfolioId == police.PortfolioId);
            }
            finally
            {
                FermerRequete();
            }
        }

        /// <summary>
        /// A saved illustration opened from the search (Ouvrir) is copied back to the working
        /// copies, run through the core's RunIllustrationHelper (it was never calculated), and goes
        /// to its clients tab: an unsaved amount and a row that only the working copy holds (as
        /// another session leaves them) give way to the saved ones.
        /// </summary>
        [Fact]
        public async Task Opened_saved_illustration_goes_to_its_clients()
        {
            var kernel = Kernel();
            OuvrirRequete();
            try
            {
                var police = await NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                await kernel.Get<IMediator>().RequestThrowAsync(new SavePortfolioCommand { PortfolioId = police.PortfolioId, CaseName = "A ouvrir", SourceSchema = SchemaName.Common, DestinationSchema = SchemaName.Snapshot });
                using (var commun = Commun(kernel))
                {
                    var transaction = commun.CaseTransactions.Single(t => t.Coverage.PolicyId == police.PolicyId);
                    transaction.Amount = 130000;
                    commun.SaveChanges();
                    commun.Entry(transaction).State = EntityState.Added;
                    commun.SaveChanges();
                }

                var redirection = (RedirectToRouteResult)await kernel.Get<IllustrationController>().Ouvrir(police.PortfolioId);

                Assert.Equal("AfficherClients", redirection.RouteValues["action"]);
                Assert.Equal(police.PolicyId, redirection.RouteValues["policyId"]);
                using (var commun = Commun(kernel))
                using (var sauvegardes = Sauvegardes(kernel))
                {
                    Assert.Equal(Montant(sauvegardes, police.PolicyId), Montant(commun, police.PolicyId));
                }
            }
            finally
            {
                FermerRequete();
            }
        }

        /// <summary>
        /// Another representative's saved illustration is not opened (Ouvrir answers 401): its
        /// working copy keeps its unsaved amount.
        /// </summary>
        [Fact]
        public async Task Opening_another_agents_saved_illustration_is_refused()
        {
            var kernel = Kernel();
            OuvrirRequete();
            try
            {
                var autre = await NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                var mediator = kernel.Get<IMediator>();
                var rep0002 = (await mediator.RequestThrowAsync(new AgentQuery { AgentCode = "REP0002" })).Data.Agent.AgentId;
                using (var commun = Commun(kernel))
                {
                    commun.IPAPortfolioEx.Single(p => p.PortfolioId == autre.PortfolioId).AgentId = rep0002;
                    commun.SaveChanges();
                }
                await mediator.RequestThrowAsync(new SavePortfolioCommand { PortfolioId = autre.PortfolioId, CaseName = "A un autre", SourceSchema = SchemaName.Common, DestinationSchema = SchemaName.Snapshot });
                using (var commun = Commun(kernel))
                {
                    commun.CaseTransactions.Single(t => t.Coverage.PolicyId == autre.PolicyId).Amount = 130000;
                    commun.SaveChanges();
                }

                Assert.Equal(401, (await Assert.ThrowsAsync<HttpException>(() => kernel.Get<IllustrationController>().Ouvrir(autre.PortfolioId))).GetHttpCode());
                using (var commun = Commun(kernel))
                {
                    Assert.Equal(130000, Montant(commun, autre.PolicyId));
                }
            }
            finally
            {
                FermerRequete();
            }
        }

        /// <summary>
        /// Save as (SauvegarderSousPortefolio) makes a new illustration under the name given, saved
        /// too.
        /// </summary>
        [Fact]
        public async Task Save_as_makes_a_new_saved_illustration_under_the_name_given()
        {
            var kernel = Kernel();
            OuvrirRequete();
            try
            {
                var police = await NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                var agentId = kernel.Get<ICurrentInformationService>().GetCurrentAgentSync().AgentId;

                var reponse = await kernel.Get<IMediator>().RequestThrowAsync(new SaveAsPortfolioCommand { AgentId = agentId, PortfolioId = police.PortfolioId, CaseName = "Copie Roy", ConnectionId = "1" });

                Assert.NotEqual(police.PortfolioId, reponse.Data.PortfolioId);
                using (var sauvegardes = Sauvegardes(kernel))
                {
                    Assert.Equal("Copie Roy", sauvegardes.IPAPortfolioEx.Single(p => p.PortfolioId == reponse.Data.PortfolioId).Name);
                    Assert.True(sauvegardes.IPAPolicyEx.Any(p => p.PortfolioId == reponse.Data.PortfolioId));
                }
            }
            finally
            {
                FermerRequete();
            }
        }

        /// <summary>
        /// The duplicate (DupliquerIllustration) of a universal life illustration is a new one with
        /// savings of its own, its insured on its coverage (with the underwriting class) and the
        /// coverage's amount.
        /// </summary>
        [Fact]
        public async Task Duplicate_has_savings_of_its_own_and_the_insured_and_amount_of_the_coverage()
        {
            var kernel = Kernel();
            OuvrirRequete();
            try
            {
                var police = await NouvelleIllustration(kernel, "1037400002", (PolicyProductType)2);

                var reponse = await kernel.Get<IIllustration>().DupliquerIllustration(kernel.Get<IAssembleurRequete>().AssemblerDupliquerIllustrationRequete(police.PortfolioId, "Nom defaut 2"));

                using (var commun = Commun(kernel))
                {
                    var copie = commun.IPAPolicyEx.Include(p => p.Coverages.Select(c => c.InsuredCoverages)).Single(p => p.PortfolioId == reponse.Donnees.PortfolioId);
                    Assert.NotNull(copie.IdEpargne);
                    Assert.NotEqual(commun.IPAPolicyEx.Single(p => p.PolicyId == police.PolicyId).IdEpargne, copie.IdEpargne);
                    // An IPA link, with the source's underwriting class, which the calculation reads.
                    var lien = Assert.IsAssignableFrom<IPAInsuredCoverageEx>(Assert.Single(Assert.Single(copie.Coverages).InsuredCoverages));
                    Assert.Equal(commun.Set<IPAInsuredCoverageEx>().Single(l => l.Coverage.PolicyId == police.PolicyId).IPA_UWClass, lien.IPA_UWClass);
                    Assert.Equal(Montant(commun, police.PolicyId), Montant(commun, copie.PolicyId));
                }
            }
            finally
            {
                FermerRequete();
            }
        }

        /// <summary>
        /// The duplicate's report (ObtenirRapport, which its Rapport tab and its proposal read) is its
        /// source's, with the same options.
        /// </summary>
        [Fact]
        public async Task Duplicate_has_the_report_of_its_source()
        {
            var kernel = Kernel();
            OuvrirRequete();
            try
            {
                var police = await NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                var agentId = kernel.Get<ICurrentInformationService>().GetCurrentAgentSync().AgentId;
                var illustration = kernel.Get<IIllustration>();
                var source = (await illustration.ObtenirRapport(new ObtenirRapportRequete { PoliceId = police.PolicyId, CodeAgent = agentId })).Donnees;

                var reponse = await illustration.DupliquerIllustration(kernel.Get<IAssembleurRequete>().AssemblerDupliquerIllustrationRequete(police.PortfolioId, "Nom defaut 2"));
                var copie = Commun(kernel).Policies.Single(p => p.PortfolioId == reponse.Donnees.PortfolioId).PolicyId;

                var rapport = (await illustration.ObtenirRapport(new ObtenirRapportRequete { PoliceId = copie, CodeAgent = agentId })).Donnees;
                Assert.NotEmpty(rapport.ReportOptions);
                Assert.Equal(source.ReportOptions.Select(o => o.ReportOptionKey + "=" + o.Value).OrderBy(o => o), rapport.ReportOptions.Select(o => o.ReportOptionKey + "=" + o.Value).OrderBy(o => o));
            }
            finally
            {
                FermerRequete();
            }
        }

        /// <summary>
        /// The illustration's own steps check the caller's access to the illustration they are
        /// given: the duplicate (DupliquerIllustration, given the portfolio as the tabs' bar links it)
        /// copies the representative's own illustration and opens the copy; another representative's
        /// illustration is refused (401) by the duplicate, the save as and the proposal, none copied.
        /// </summary>
        [Fact]
        public async Task Illustration_steps_take_ones_own_illustration_and_refuse_another_agents()
        {
            var kernel = Kernel();
            OuvrirRequete();
            try
            {
                var autre = await NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                var propre = await NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                var rep0002 = (await kernel.Get<IMediator>().RequestThrowAsync(new AgentQuery { AgentCode = "REP0002" })).Data.Agent.AgentId;
                using (var commun = Commun(kernel))
                {
                    commun.IPAPortfolioEx.Single(p => p.PortfolioId == autre.PortfolioId).AgentId = rep0002;
                    commun.SaveChanges();
                }
                var controleur = kernel.Get<IllustrationController>();

                var copie = (RedirectToRouteResult)await controleur.DupliquerIllustration(propre.PortfolioId, "2");
                Assert.Equal("Clients", copie.RouteValues["Controller"]);
                Assert.NotEqual(propre.PolicyId, (int)copie.RouteValues["policyId"]);

                var nom = Guid.NewGuid().ToString("N");
                Assert.Equal(401, (await Assert.ThrowsAsync<HttpException>(() => controleur.DupliquerIllustration(autre.PortfolioId, nom))).GetHttpCode());
                Assert.Equal(401, (await Assert.ThrowsAsync<HttpException>(() => controleur.SauvegarderSousPortefolio(autre.PolicyId, nom))).GetHttpCode());
                Assert.Equal(401, (await Assert.ThrowsAsync<HttpException>(() => controleur.VerifierCriteresExternes(autre.PolicyId, "Francais", 0))).GetHttpCode());
                using (var commun = Commun(kernel))
                using (var sauvegardes = Sauvegardes(kernel))
                {
                    Assert.False(commun.Portfolios.Any(p => p.Name.Contains(nom)) || sauvegardes.IPAPortfolioEx.Any(p => p.Name.Contains(nom)));
                }
            }
            finally
            {
                FermerRequete();
            }
        }

        /// <summary>
        /// A company's field change (UpdateIPAEntrepriseCommand, the clients tab's companies) writes
        /// only the fields the tab edits: one that names the company's illustration is refused with
        /// a message, and the company stays on its illustration.
        /// </summary>
        [Fact]
        public async Task Company_field_change_naming_its_illustration_is_refused_and_the_company_stays_on_it()
        {
            var kernel = Kernel();
            OuvrirRequete();
            try
            {
                var autre = await NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                var police = await NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                var entreprise = new IPAEntreprise { IPA_PolicyId = police.PolicyId, IPA_RaisonSocialeNom = "Roy inc." };
                using (var commun = Commun(kernel))
                {
                    commun.DbSet<IPAEntreprise>().Add(entreprise);
                    commun.SaveChanges();
                }

                var reponse = await kernel.Get<FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands.UpdateIPAEntrepriseCommandHandler>().HandleAsync(new FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands.UpdateIPAEntrepriseCommand
                {
                    PolicyId = police.PolicyId, EntityId = entreprise.IPA_EntrepriseId, FieldName = "IPA_PolicyId", ModelFieldName = "IPA_PolicyId",
                    FieldValue = autre.PolicyId.ToString(), IPAEntreprise = new IPAEntreprise { IPA_PolicyId = autre.PolicyId }
                });

                Assert.Contains(reponse.Messages, m => m.MessageSeverity == FendeVan.Core.Models.Messages.MessageSeverity.Error);
                using (var commun = Commun(kernel))
                {
                    Assert.Equal(police.PolicyId, commun.DbSet<IPAEntreprise>().AsNoTracking().Single(e => e.IPA_EntrepriseId == entreprise.IPA_EntrepriseId).IPA_PolicyId);
                }
            }
            finally
            {
                FermerRequete();
            }
        }

        /// <summary>
        /// The pairing, as a representative of the network coded 9 signed in through the identity
        /// provider stand-in (its token kept as the bootstrap context): RechercherReference exchanges
        /// the token (stubs/IdentityProvider) and finds the sample reference (stubs/ApparierReferenceIPA,
        /// both started by .ci/run), an unknown one answers IPA0283, and ApparierReference stores the
        /// reference and its transits on the illustration.
        /// </summary>
        [Fact]
        public async Task Pairing_stores_the_reference_found_with_its_transits()
        {
            var kernel = Kernel();
            OuvrirRequete();
            string wresult;
            using (var client = new System.Net.Http.HttpClient())
            {
                var page = await (await client.PostAsync("http://127.0.0.1:8081/", new System.Net.Http.FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["wa"] = "wsignin1.0", ["wtrealm"] = "http://127.0.0.1:8080/", ["utilisateur"] = "REP0003"
                }))).Content.ReadAsStringAsync();
                wresult = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(page, "name=\"wresult\" value=\"([^\"]*)\"").Groups[1].Value);
            }
            var reponse = new System.Xml.XmlDocument { PreserveWhitespace = true };
            reponse.LoadXml(wresult);
            var identite = new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, "REP0003"),
                new Claim(VALVIVIOClaimTypes.ReseauDistribution, "9"),
                new Claim(VALVIVIOClaimTypes.FonctionnalitesPermises, "DSIGN_ISAUVILLUSTR")
            }, "Federation") { BootstrapContext = new System.IdentityModel.Tokens.BootstrapContext(reponse.GetElementsByTagName("Assertion", "urn:oasis:names:tc:SAML:2.0:assertion")[0].OuterXml) };
            Thread.CurrentPrincipal = new ClaimsPrincipal(identite);
            try
            {
                var police = await NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                var controleur = kernel.Get<IllustrationController>();

                var inconnue = (ApparierReferenceViewModel)((PartialViewResult)await controleur.RechercherReference("REF9999999")).Model;
                Assert.Equal("IPA0283", Assert.Single(inconnue.Messages).NoMessage);
                var trouvee = (ApparierReferenceViewModel)((PartialViewResult)await controleur.RechercherReference("REF0000001")).Model;
                Assert.True(trouvee.NoReferenceEstValide);
                Assert.Equal(("Roy, Sylvie", "81510 001 23"), (trouvee.ClientRefere, trouvee.TransitReference));

                await controleur.ApparierReference(trouvee.NoReference, trouvee.TransitRemunere, trouvee.TransitSource, trouvee.CodeOrigineCapsil);

                var reference = Commun(kernel).IPAPolicyEx.Include(p => p.ReferenceAppariement).Single(p => p.PolicyId == police.PolicyId).ReferenceAppariement;
                Assert.Equal(("REF0000001", "81510", "8151000123", "QC"), (reference.NumeroReferenceAppariement, reference.TransitRemunere, reference.TransitSource, reference.CodeOrigineCapsil));
            }
            finally
            {
                Thread.CurrentPrincipal = null;
                FermerRequete();
            }
        }

        /// <summary>
        /// The reassignment of the search, by the search's own addresses (no illustration in the
        /// request): the representatives' dialog (AfficherRepresentantReattribution) shows the saved
        /// illustration chosen, and ConfirmerReattribution gives it to REP0002, whose search finds it.
        /// </summary>
        [Fact]
        public async Task Reassignment_from_the_search_gives_the_illustration_to_the_representative_chosen()
        {
            var kernel = Kernel();
            OuvrirRequete();
            Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, "REP0001"),
                new Claim(VALVIVIOClaimTypes.ReseauDistribution, "2"),
                new Claim(VALVIVIOClaimTypes.FonctionnalitesPermises, "DSIGN_IREATRIBILLUSTR")
            }, "Federation"));
            try
            {
                var police = await NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                var mediator = kernel.Get<IMediator>();
                await mediator.RequestThrowAsync(new SavePortfolioCommand { PortfolioId = police.PortfolioId, CaseName = "A reattribuer", SourceSchema = SchemaName.Common, DestinationSchema = SchemaName.Snapshot });
                HttpContext.Current.Items.Remove("PolicyId");
                HttpContext.Current.Items.Remove("PortfolioId");
                var controleur = kernel.Get<RechercheController>();
                controleur.Url = new UrlHelper(new RequestContext(new HttpContextWrapper(HttpContext.Current), new RouteData()));

                var dialogue = (PartialViewResult)await controleur.AfficherRepresentantReattribution(new[] { police.PortfolioId });
                Assert.Equal("A reattribuer", Assert.Single(((RechercheRepresentantViewModel)dialogue.Model).illustrations).NomIllustration);
                var rep0002 = (await mediator.RequestThrowAsync(new AgentQuery { AgentCode = "REP0002" })).Data.Agent.AgentId;
                await controleur.ConfirmerReattribution(new[] { police.PortfolioId }, rep0002);

                var recherche = await mediator.RequestThrowAsync(new RechercherIllustrationsQuery { ItemsPerPage = 50, AgentConnecte = rep0002, SourceSchema = SchemaName.Laferriere, NomIllustration = "A reattribuer" });
                Assert.Contains(recherche.Data.Resultats, r => r.PortfolioId == police.PortfolioId);
            }
            finally
            {
                Thread.CurrentPrincipal = null;
                FermerRequete();
            }
        }

        /// <summary>
        /// The reassignment's confirm (ConfirmerReattribution) is not selected for a GET, as a
        /// followed link or an image sends it; the dialog's form posts it.
        /// </summary>
        [Fact]
        public void Reassignment_confirm_is_not_taken_by_a_get()
        {
            OuvrirRequete();
            try
            {
                var contexte = new ControllerContext { HttpContext = new HttpContextWrapper(HttpContext.Current) };
                var action = typeof(RechercheController).GetMethod(nameof(RechercheController.ConfirmerReattribution));
                Assert.Equal("GET", contexte.HttpContext.Request.HttpMethod);
                Assert.False(action.GetCustomAttributes<ActionMethodSelectorAttribute>(true).All(a => a.IsValidForRequest(contexte, action)));
            }
            finally
            {
                FermerRequete();
            }
        }

        /// <summary>
        /// The delete of the search: its confirmation (AfficherSupprimerConfirm) shows the saved
        /// illustration chosen, and SupprimerIllustrations removes it from the saved copies and the
        /// working ones.
        /// </summary>
        [Fact]
        public async Task Delete_removes_the_saved_and_the_working_copies()
        {
            var kernel = Kernel();
            OuvrirRequete();
            try
            {
                var police = await NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                var mediator = kernel.Get<IMediator>();
                await mediator.RequestThrowAsync(new SavePortfolioCommand { PortfolioId = police.PortfolioId, CaseName = "A supprimer", SourceSchema = SchemaName.Common, DestinationSchema = SchemaName.Snapshot });
                var agentId = kernel.Get<ICurrentInformationService>().GetCurrentAgentSync().AgentId;
                var confirmation = kernel.Get<FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Illustration>().ObtenirPortfolioSnapshotParIDPourToutAgent(new List<int> { police.PortfolioId }, agentId);
                Assert.Equal("A supprimer", Assert.Single(confirmation).NomIllustration);

                await mediator.RequestThrowAsync(new DeletePortfolioCommand { PortfolioIds = new List<int> { police.PortfolioId }, SourceSchema = SchemaName.Snapshot });

                using (var commun = Commun(kernel))
                using (var sauvegardes = Sauvegardes(kernel))
                {
                    Assert.False(sauvegardes.IPAPortfolioEx.Any(p => p.PortfolioId == police.PortfolioId));
                    Assert.False(commun.Policies.Any(p => p.PortfolioId == police.PortfolioId));
                }
            }
            finally
            {
                FermerRequete();
            }
        }
    }
}
