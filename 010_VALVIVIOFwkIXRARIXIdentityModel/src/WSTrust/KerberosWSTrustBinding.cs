/*
 * Configures a WS-Trust binding for Kerberos. HTTP transport authenticates with Negotiate. Message
 * security is plain Kerberos in Message mode and Kerberos over the transport in
 * TransportWithMessageCredential mode.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.WSTrust
{
	using System.Runtime.CompilerServices;
	using Microsoft.VisualBasic.CompilerServices;
	using System.Net;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	
	public class KerberosWSTrustBinding : WSTrustBinding
	{
		
		/// <summary>
		/// Defaults to TransportWithMessageCredential, which selects the Kerberos-over-transport
		/// element below.
		/// </summary>
		public KerberosWSTrustBinding() : 
				this(SecurityMode.TransportWithMessageCredential)
		{
		}
		
		public KerberosWSTrustBinding(SecurityMode mode) : 
				base(mode)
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
				result = SecurityBindingElement.CreateKerberosBindingElement();
			}
			else
			{
				if (SecurityMode.TransportWithMessageCredential == this.SecurityMode)
				{
					result = SecurityBindingElement.CreateKerberosOverTransportBindingElement();
				}
				else
				{
					// Any other mode, such as Transport or None, gets no message security element.
					result = null;
				}
			}
			return result;
		}
	}
}
