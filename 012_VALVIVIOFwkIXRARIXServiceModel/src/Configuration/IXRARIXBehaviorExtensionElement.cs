using System;
using System.ServiceModel.Configuration;
using VALVIVIO.Fwk.IXRARIX.ServiceModel.Behavior;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Configuration
{
    /// <summary>
    /// Lets IXRARIXBehavior be added by name from the behavior extensions in configuration.
    /// </summary>
    public class IXRARIXBehaviorExtensionElement : BehaviorExtensionElement
    {
        #region Constructors

        public IXRARIXBehaviorExtensionElement()
        {
        }

        #endregion

        public override Type BehaviorType
        {
            get { return typeof(IXRARIXBehavior); }
        }

        /// <summary>
        /// A new instance is returned on each call, so each configured behavior gets its own.
        /// </summary>
        protected override object CreateBehavior()
        {
            return new IXRARIXBehavior();
        }

    }
}
