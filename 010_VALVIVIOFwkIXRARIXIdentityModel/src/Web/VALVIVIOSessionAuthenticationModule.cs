/*
 * Session authentication module that tolerates one kind of session-token failure. If base
 * authentication throws a SecurityTokenException whose message starts with ID4243, it traces the
 * error and lets the request continue without a session principal. Any other token error
 * propagates unchanged.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Web
{
    using System;
    using System.IdentityModel.Services;
    using System.IdentityModel.Tokens;
    using VALVIVIO.Fwk.IXRARIX.IdentityModel.Utility;

    public class VALVIVIOSessionAuthenticationModule : SessionAuthenticationModule
    {
        public VALVIVIOSessionAuthenticationModule()
        {
        }

        protected override void OnAuthenticateRequest(object sender, EventArgs eventArgs)
        {
            try
            {
                base.OnAuthenticateRequest(sender, eventArgs);
            }
            catch (SecurityTokenException ex)
            {
                // The error is recognized only by the code at the start of its message, compared
                // case-insensitively.
                if (ex.Message.StartsWith("ID4243", StringComparison.OrdinalIgnoreCase))
                {
                    Tracing.Warning(System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message);
                    Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "Interception d'une erreur 'ID4243'. Redirection automatique vers l'ADFS.");
                }
                else
                {
                    // A bare throw keeps the original stack trace.
                    throw;
                }
            }
        }
    }
}
