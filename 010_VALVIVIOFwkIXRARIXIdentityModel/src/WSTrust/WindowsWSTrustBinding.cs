/*
 * Configures a WS-Trust binding for Windows credentials. HTTP transport authenticates with
 * Negotiate. Message security uses SSPI negotiation, on its own in Message mode or over the
 * transport in TransportWithMessageCredential mode.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.WSTrust
{
	using System.Net;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	
	public class WindowsWSTrustBinding : WSTrustBinding
	{
		
		/// <summary>
		/// Defaults to Message mode, unlike the Kerberos binding, which defaults to transport with
		/// message credentials.
		/// </summary>
		public WindowsWSTrustBinding() : 
				this(SecurityMode.Message)
		{
		}
		
		public WindowsWSTrustBinding(SecurityMode securityMode) : 
				base(securityMode)
		{
		}
		
		protected override void ApplyTransportSecurity(HttpTransportBindingElement transport)
		{
			transport.AuthenticationScheme = AuthenticationSchemes.Negotiate;
		}
		
		protected override SecurityBindingElement CreateSecurityBindingElement()
		{
			SecurityBindingElement result;
			if (SecurityMode.Message == this.SecurityMode)
			{
				result = SecurityBindingElement.CreateSspiNegotiationBindingElement(true);
			}
			else
			{
				if (SecurityMode.TransportWithMessageCredential == this.SecurityMode)
				{
					result = SecurityBindingElement.CreateSspiNegotiationOverTransportBindingElement(true);
				}
				else
				{
					// Transport, None or any other mode gets no security element.
					result = null;
				}
			}
			return result;
		}
	}
}
