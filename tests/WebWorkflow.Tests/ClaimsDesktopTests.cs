/*
 * Tests the desktop's claims action, AgentController.ObtenirClaimsDesktop, under a claims
 * principal set on the thread. The JSON result's data is serialized with JavaScriptSerializer and
 * read back with DataContractJsonSerializer into IPAAgentClaims, so a shape the desktop cannot
 * read fails here. The identity, agent code, network and feature permission are then checked. A
 * second call, under a principal whose permitted feature differs, must give a 401 result.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Security.Claims;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Controllers;
using Ninject;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims;
using Xunit;

namespace WebWorkflow.Tests
{
    public class ClaimsDesktopTests
    {
        /// <summary>
        /// The desktop's sign-in page (Agent/ClaimsDesktop): a signed-in user with the local mode
        /// feature gets a desktop token and the claims of his profile, which the desktop reads as 034's
        /// IPAAgentClaims (DataContractJsonSerializer, as its BrowserEventsHandler reads the page); one
        /// without the feature gets 401.
        /// </summary>
        [Fact]
        public async Task Claims_desktop_answers_what_the_desktop_reads()
        {
            // IllustrationTests.Kernel makes the catalog and loads the sample representatives
            // before the controller is built.
            var controleur = IllustrationTests.Kernel().Get<AgentController>();
            Thread.CurrentPrincipal = Principal("DSIGN_IACCMODELOCAL");

            var json = new JavaScriptSerializer().Serialize(((JsonResult)await controleur.ObtenirClaimsDesktop("CPU1")).Data);
            var claims = (IPAAgentClaims)new DataContractJsonSerializer(typeof(IPAAgentClaims)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));

            // CodeReseau 2 comes from the network claim's text "2".
            Assert.Equal(("Luc", "Bouchard", 2, "ACT0001"), (claims.FirstName, claims.LastName, claims.CodeReseau, claims.DesktopToken.AgentCode));
            Assert.Equal("DSIGN_IACCMODELOCAL", Assert.Single(Assert.Single(claims.Roles).Permissions).Name);

            Thread.CurrentPrincipal = Principal("DSIGN_IACCESSITE");
            // The same controller is reused, and only Thread.CurrentPrincipal changes, so the 401
            // rests on the feature claim alone.
            Assert.IsType<HttpUnauthorizedResult>(await controleur.ObtenirClaimsDesktop("CPU1"));
        }

        private static ClaimsPrincipal Principal(string fonctionnalite)
        {
            // A non-empty authentication type, "Federation", makes the identity authenticated.
            return new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, "ACT0001"),
                new Claim(VALVIVIOClaimTypes.PrenomUsager, "Luc"),
                new Claim(VALVIVIOClaimTypes.NomFamilleUsager, "Bouchard"),
                new Claim(VALVIVIOClaimTypes.ReseauDistribution, "2"),
                new Claim(VALVIVIOClaimTypes.Role, "DSIGN_IACTUAIRE"),
                new Claim(VALVIVIOClaimTypes.FonctionnalitesPermises, fonctionnalite)
            }, "Federation"));
        }
    }
}
