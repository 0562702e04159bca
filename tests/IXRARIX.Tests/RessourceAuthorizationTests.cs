using System.Security.Claims;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.RessourceAuthorization;
using Xunit;

namespace IXRARIX.Tests
{
    /// <summary>
    /// The passive (web) check that IXRARIXWebAuthorizationManager runs on each request, on
    /// claims like those the web app gives a guest (LoginController.AccesInvite).
    /// </summary>
    public class RessourceAuthorizationTests
    {
        private const string ResAllow = "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/resAllow";
        private const string ResDeny = "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/resDeny";

        private static ClaimsIdentity Invite(params Claim[] autres)
        {
            var identite = new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "invite"), new Claim(ResAllow, "~/") }, "invite");
            identite.AddClaims(autres);
            return identite;
        }

        [Fact]
        public void LaRegleLaPlusPreciseDecideDuCheminDemande()
        {
            var identite = Invite(new Claim(ResDeny, "/Administration"));

            // "~/" opens the whole site; the deny on /Administration is one segment deeper, so it
            // wins there and only there.
            Assert.True(new RessourceAuthorizationRuleManager().isPassiveAuthorized(identite, "/Illustration/Index"));
            Assert.False(new RessourceAuthorizationRuleManager().isPassiveAuthorized(identite, "/administration/Utilisateurs/"));
            Assert.True(new RessourceAuthorizationRuleManager().isPassiveAuthorized(identite, "/AdministrationPublique"));
        }
    }
}
