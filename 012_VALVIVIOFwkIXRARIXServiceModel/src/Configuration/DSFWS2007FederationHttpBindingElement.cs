/*
 * Reads the same attributes as the standard WS2007 federation binding section but names
 * VALVIVIOWs2007FederationHttpBinding as its binding type.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Configuration;
using VALVIVIO.Fwk.IXRARIX.ServiceModel.Binding;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Configuration
{
    public class DSFWS2007FederationHttpBindingElement : WS2007FederationHttpBindingElement
    {
        #region Constructors

        public DSFWS2007FederationHttpBindingElement(string configurationName) : base(configurationName)
        {
        }

        public DSFWS2007FederationHttpBindingElement() : base()
        {
        }

        #endregion

        protected override ConfigurationPropertyCollection Properties
        {
            // The base property set is returned unchanged, so no extra attributes are accepted.
            get { return base.Properties; }
        }

        protected override Type BindingElementType
        {
            // The base ApplyConfiguration checks the target binding against this type.
            get { return typeof(VALVIVIOWs2007FederationHttpBinding); }
        }
    }
}
