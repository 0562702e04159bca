/*
 * Extends OLifEExtension with one PolicyProductConfiguration, created by the constructor so it is
 * not null on a new instance.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using System.Xml.Serialization;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Xml.Linq;
using FendeVan.Core.Models.ACORD2.Extensions.NewRequestTemplate;
using FendeVan.Core.Models.ACORD2.Extensions.RequestTemplate;
using FendeVan.Core.Models.Queries;
using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.ACORD2.Extensions.Policy;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Tags the class with the binding name PolicyProduct and the request binding scope from the
    /// shared Ninject binding definitions.
    /// </summary>
    [Bind(BindingName = "PolicyProduct", BindingScope = FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions.Constants.BindingScope.Request)]
    public class PolicyProductOLifEExtension : OLifEExtension
    {
        public PolicyProductOLifEExtension()
        {
            this.PolicyProductConfiguration = new PolicyProductConfiguration();
        }

        public PolicyProductConfiguration PolicyProductConfiguration { get; set; }
    }


}
