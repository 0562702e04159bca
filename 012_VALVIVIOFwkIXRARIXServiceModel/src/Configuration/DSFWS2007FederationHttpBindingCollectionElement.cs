/*
 * Registers VALVIVIOWs2007FederationHttpBinding as a standard binding collection, so bindings of
 * that class can be declared in configuration, each entry read as a
 * DSFWS2007FederationHttpBindingElement. The two property overrides only return the base values.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using VALVIVIO.Fwk.IXRARIX.ServiceModel.Binding;
using System.Configuration;
using System.IdentityModel.Selectors;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.ServiceModel.Security.Tokens;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Configuration
{
    /// <summary>
    /// Lets VALVIVIOWs2007FederationHttpBinding be declared under a binding extension in
    /// configuration, read through the standard WS2007 federation binding settings.
    /// </summary>
    public class DSFWS2007FederationHttpBindingCollectionElement : StandardBindingCollectionElement<VALVIVIOWs2007FederationHttpBinding, DSFWS2007FederationHttpBindingElement>
    {
        #region Constructors

        public DSFWS2007FederationHttpBindingCollectionElement()
        {
        }

        #endregion


        public override Type BindingType
        {
            // The base class takes this from the generic binding type argument,
            // VALVIVIOWs2007FederationHttpBinding.
            get { return base.BindingType; }
        }

        public override ReadOnlyCollection<IBindingConfigurationElement> ConfiguredBindings
        {
            // Holds one entry per binding read from configuration, each of the
            // DSFWS2007FederationHttpBindingElement type.
            get { return base.ConfiguredBindings; }
        }
    }
}
