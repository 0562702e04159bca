namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.WSTrust
{
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using System.ServiceModel.Security;
	
	/// <summary>
	/// Base of the bindings used to talk WS-Trust to the token service: SOAP 1.2 text over HTTP,
	/// HTTPS when the mode involves the transport. Each subclass gives its message security
	/// element and its transport authentication.
	/// </summary>
	public abstract class WSTrustBinding : Binding
	{
		private SecurityMode _securityMode;
		private TrustVersion _trustVersion = TrustVersion.WSTrust13;
		
		protected WSTrustBinding(SecurityMode securityMode)
		{
			_securityMode = securityMode;
		}
		
		public SecurityMode SecurityMode
		{
			get
			{
				return _securityMode;
			}
			set
			{
				_securityMode = value;
			}
		}
		
		/// <summary>
		/// WS-Trust 1.3 unless set to WSTrustFeb2005; it chooses the message security version.
		/// </summary>
		public TrustVersion TrustVersion
		{
			get
			{
				return _trustVersion;
			}
			set
			{
				_trustVersion = value;
			}
		}
		
		public override string Scheme
		{
			get
			{
				return SecurityMode.Message == _securityMode || SecurityMode.None == _securityMode ? "http" : "https";
			}
		}
		
		/// <summary>
		/// Sets the HTTP authentication used when the mode is Transport.
		/// </summary>
		protected abstract void ApplyTransportSecurity(HttpTransportBindingElement transport);
		
		/// <summary>
		/// Message security element for the mode, or null when the mode has none.
		/// </summary>
		protected abstract SecurityBindingElement CreateSecurityBindingElement();
		
		public override BindingElementCollection CreateBindingElements()
		{
			var elements = new BindingElementCollection();
			SecurityBindingElement security = CreateSecurityBindingElement();
			if (security != null)
			{
				security.MessageSecurityVersion = TrustVersion.WSTrustFeb2005 == _trustVersion
					? MessageSecurityVersion.WSSecurity11WSTrustFebruary2005WSSecureConversationFebruary2005WSSecurityPolicy11BasicSecurityProfile10
					: MessageSecurityVersion.WSSecurity11WSTrust13WSSecureConversation13WSSecurityPolicy12BasicSecurityProfile10;
				elements.Add(security);
			}
			elements.Add(new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10, System.Text.Encoding.UTF8));
			HttpTransportBindingElement transport = "https" == Scheme ? new HttpsTransportBindingElement() : new HttpTransportBindingElement();
			if (SecurityMode.Transport == _securityMode)
			{
				ApplyTransportSecurity(transport);
			}
			elements.Add(transport);
			return elements;
		}
	}
}
