using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Filters;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Models.DatabaseContexts;
using Ninject;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using Xunit;

namespace WebWorkflow.Tests
{
    public class RepresentantTests
    {
        /// <summary>
        /// A representative of the sample data (App_Data/Representants.sql), signed in with the claims
        /// of the identity provider, gets the profile the site reads from them (ContexteUtilisateur, as
        /// the site binds it without DevMode), and the Representant page's card service shows and saves
        /// the representative's business card; a card without a first name is refused.
        /// </summary>
        [Fact]
        public async Task Signed_in_representative_gets_the_profile_of_the_claims_and_saves_the_sample_card()
        {
            Web.Tests.SiteCatalog.Make();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            using (var connexion = new SqlConnection(ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString))
            {
                connexion.Open();
                new SqlCommand(File.ReadAllText(Path.Combine("App_Data", "Representants.sql")), connexion).ExecuteNonQuery();
            }
            Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, "REP0002"),
                new Claim(VALVIVIOClaimTypes.ReseauDistribution, "2"),
                new Claim(VALVIVIOClaimTypes.Role, "DSIGN_IREPRESENTANT"),
                new Claim(VALVIVIOClaimTypes.FonctionnalitesPermises, "DSIGN_IACCCOORD"),
                new Claim(VALVIVIOClaimTypes.FonctionnalitesPermises, "DSIGN_IRECHILLUSTR")
            }, "Federation"));

            var profil = kernel.Get<IContexteUtilisateur>().ObtenirProfilUtilisateur();
            Assert.Equal("REP0002", profil.CodeUtilisateur);
            Assert.Equal("2", profil.CodeReseau);
            Assert.Equal(new[] { "DSIGN_IACCCOORD", "DSIGN_IRECHILLUSTR" }, profil.Fonctionnalites.OrderBy(f => f));
            Assert.False(profil.EstInvite);

            int agentId;
            using (var contexte = (IIPAFendeVanDbContext)kernel.Get<IFendeVanDbContextFactory>().Get())
            {
                var agent = contexte.IPAAgentEx.Include(a => a.IPAReseau).Single(a => a.Code == profil.CodeUtilisateur);
                Assert.Equal(2, agent.IPAReseau.IPA_CodeReseau);
                agentId = agent.AgentId;
            }
            var service = kernel.Get<ICoordonneesRepresentant>();
            var requete = new ObtenirBusinessCardParAgentIdRequete { AgentId = agentId };
            var carte = await service.ObtenirCoordonneesRepresentant(requete);
            Assert.Equal("Gagnon", carte.Nom);

            carte.Ville = "Lévis";
            await service.ModifierCoordonneesRepresentant(carte);
            Assert.Equal("Lévis", (await service.ObtenirCoordonneesRepresentant(requete)).Ville);

            carte.Prenom = "";
            await Assert.ThrowsAsync<ServiceException>(() => service.ModifierCoordonneesRepresentant(carte));
        }

        /// <summary>
        /// An agent's first connection: REP0002 without a business card. The site's filter
        /// (SetCurrentUserInformationFilter) marks the request, so the home page shows its
        /// first-connection prompt; the card page offers an empty card, refused without a first name
        /// (Journal 0041) and added as REP0002's card with first and last names, after which the home
        /// page no longer prompts and a new illustration (as "Nouveau", InitContexte, makes it) is
        /// REP0002's.
        /// </summary>
        [Fact]
        public async Task First_connection_makes_the_agent_s_card_then_a_new_illustration()
        {
            var kernel = IllustrationTests.Kernel();
            int agentId;
            using (var contexte = IllustrationTests.Commun(kernel))
            {
                agentId = contexte.IPAAgentEx.Single(a => a.Code == "REP0002").AgentId;
            }
            using (var connexion = new SqlConnection(ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString))
            {
                connexion.Open();
                var commande = new SqlCommand("UPDATE common.tblPortfolio SET BusinessCardId = NULL WHERE AgentId = @AgentId; " +
                                              "UPDATE snapshot.tblPortfolio SET BusinessCardId = NULL WHERE AgentId = @AgentId; " +
                                              "DELETE FROM dbo.tblBusinessCard WHERE AgentId = @AgentId", connexion);
                commande.Parameters.AddWithValue("@AgentId", agentId);
                commande.ExecuteNonQuery();
            }

            IllustrationTests.OuvrirRequete();
            try
            {
                Assert.True(Accueil(kernel).ViewBag.PremiereConnexion == true);

                var representant = kernel.Get<RepresentantController>();
                var carte = (RepresentantViewModel)((ViewResult)await representant.Afficher()).Model;
                Assert.Equal((0, agentId, null), (carte.IdFicheRepresentant, carte.IdRepresentant, carte.Prenom));

                carte.Nom = "Gagnon";
                carte.Province = Province.QC;
                await Assert.ThrowsAsync<ServiceException>(() => representant.Sauvegarder(carte));
                carte.Prenom = "Jean";
                var sauvee = (RepresentantViewModel)((ViewResult)await representant.Sauvegarder(carte)).Model;
                using (var contexte = IllustrationTests.Commun(kernel))
                {
                    Assert.Equal(sauvee.IdFicheRepresentant, contexte.BusinessCards.Single(c => c.AgentId == agentId && c.FirstName == "Jean" && c.LastName == "Gagnon").BusinessCardId);
                }
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }

            IllustrationTests.OuvrirRequete();
            try
            {
                var accueil = Accueil(kernel);
                Assert.Null(accueil.ViewBag.PremiereConnexion);

                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                using (var contexte = IllustrationTests.Commun(kernel))
                {
                    Assert.Equal(agentId, contexte.IPAPolicyEx.Include(p => p.Portfolio).Single(p => p.PolicyId == police.PolicyId).Portfolio.AgentId);
                }
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }
        }

        /// <summary>
        /// The card page as a browser has it (SiteXsp): its form is posted by the page's script
        /// (data-json), so a card without a first name answers the refusal's message (Journal 0041)
        /// for #MessageModal, and a card saved answers the card alone (no layout) to put in the page.
        /// </summary>
        [Fact]
        public void Card_page_posts_its_form_and_gets_the_refusal_or_the_card_saved()
        {
            using (var site = new SiteXsp(8097))
            {
                var page = site.Connecter("fr/Representant", "REP0001").Content.ReadAsStringAsync().Result;
                Assert.Matches("<form[^>]* data-json=\"#contenu\"", page);
                var refus = new HttpRequestMessage(HttpMethod.Post, new System.Uri(site.Adresse, SiteXsp.Action(page))) { Content = new FormUrlEncodedContent(SiteXsp.Formulaire(page, ("Prenom", ""))) };
                refus.Headers.Add("X-Requested-With", "XMLHttpRequest");
                Assert.Contains("\"success\":false,\"message\":\"Journal 0041.\"", site.Http.SendAsync(refus).Result.Content.ReadAsStringAsync().Result);

                var carte = site.Envoyer(SiteXsp.Action(page), SiteXsp.Formulaire(page));
                Assert.Contains("name=\"Prenom\" type=\"text\" value=\"Marie\"", carte);
                Assert.DoesNotContain("MessageModal", carte);
            }
        }

        /// <summary>
        /// The home page (AccueilController.Index) as REP0002 asks it, after the site's global filter.
        /// </summary>
        private static AccueilController Accueil(IKernel kernel)
        {
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("REP0002"), new string[0]);
            var accueil = kernel.Get<AccueilController>();
            accueil.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new RouteData(), accueil);
            var action = new ReflectedControllerDescriptor(typeof(AccueilController)).GetCanonicalActions().First(a => a.ActionName == "Index");
            kernel.Get<SetCurrentUserInformationFilter>().OnActionExecuting(new ActionExecutingContext(accueil.ControllerContext, action, new Dictionary<string, object>()));
            accueil.Index(null, null, "fr", null);
            return accueil;
        }
    }
}
