/*
 * Wraps a request document together with the policy graph built from it. BuildFromXml finds the
 * single AsPolicy element, reads its PolicyGuid, and hands the document root and that guid to
 * PolicyDcl.BuildFromXml.
 */
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.XSL;
using Ninject;
using System;
using System.Linq;
using System.Xml.Linq;

namespace FendeVan.Engine.Library
{
    public class IllustrationContext : IIllustrationContext
    {
        private readonly XDocument _asXML;

        /// <summary>
        /// PrimaryGuid reads through this property, so it throws until Policy is set.
        /// </summary>
        public IBasePolicyDcl Policy { get; set; }

        public RateCache RateCacheManager { get; set; }

        public XDocument AsXML { get { return _asXML; } }

        /// <summary>
        /// The guid of the policy the request is about.
        /// </summary>
        public string PrimaryGuid { get { return Policy.PolicyGuid; } }

        private IllustrationContext(XDocument asXml)
        {
            _asXML = asXml;
        }

        public static IllustrationContext BuildFromXml(XDocument doc)
        {
            IllustrationContext context = new IllustrationContext(doc);

            // Single throws InvalidOperationException when the document has no AsPolicy element or
            // more than one; a missing PolicyGuid child falls back to an empty string.
            XElement policyguidElement = doc.Descendants("AsPolicy").Single().Element("PolicyGuid");
            string policyguid = policyguidElement != null ? policyguidElement.Value : string.Empty;
            context.Policy = PolicyDcl.BuildFromXml(doc.Root, policyguid);

            return context;
        }
    }
}
