namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.WSTrust
{
	using System.Net;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	
	/// <summary>
	/// WS-Trust binding that signs in with a username and password (extranet); the mode is given
	/// by the caller.
	/// </summary>
	public class UserNameWSTrustBinding : WSTrustBinding
	{
		
		public UserNameWSTrustBinding(SecurityMode securityMode) : 
				base(securityMode)
		{
		}
		
		protected override void ApplyTransportSecurity(HttpTransportBindingElement transport)
		{
			// The username and password go in the HTTP Authorization header.
			transport.AuthenticationScheme = AuthenticationSchemes.Basic;
		}
		
		protected override SecurityBindingElement CreateSecurityBindingElement()
		{
			SecurityBindingElement result;
			if (SecurityMode.Message == this.SecurityMode)
			{
				result = SecurityBindingElement.CreateUserNameForCertificateBindingElement();
			}
			else
			{
				if (SecurityMode.TransportWithMessageCredential == this.SecurityMode)
				{
					result = SecurityBindingElement.CreateUserNameOverTransportBindingElement();
				}
				else
				{
					// Any other mode gets no message security element.
					result = null;
				}
			}
			return result;
		}
	}
}
