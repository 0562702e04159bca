using System.Configuration;
using System.Data.Entity;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Web.App_Start;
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
    }
}
