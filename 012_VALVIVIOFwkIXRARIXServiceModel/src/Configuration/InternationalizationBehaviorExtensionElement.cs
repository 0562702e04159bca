/*
 * Lets InternationalizationBehavior be added by name from the behavior extensions in
 * configuration; WCF reads BehaviorType to know the behavior's kind and calls CreateBehavior to
 * build the instance.
 */
using System;
using System.ServiceModel.Configuration;
using VALVIVIO.Fwk.IXRARIX.ServiceModel.Behavior;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Configuration
{
    public class InternationalizationBehaviorExtensionElement : BehaviorExtensionElement
    {
        #region Constructors

        public InternationalizationBehaviorExtensionElement()
        {
        }

        #endregion

        public override Type BehaviorType
        {
            get { return typeof(InternationalizationBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new InternationalizationBehavior();
        }

    }
}
