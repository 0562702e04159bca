/*
 * Declares hooks around reissuing a SessionSecurityToken; the second takes a string and the new
 * token.
 */
using System.IdentityModel.Tokens;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Web
{
    public interface IDSFSecurityTokenCache
    {
        string BeforeReIssue(SessionSecurityToken token);

        void AfterReIssue(string beforeReIssueInfo, SessionSecurityToken newToken);
    }
}
