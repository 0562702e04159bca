/*
 * Builds the policy product catalogue once, at construction, from the XML files directly inside a
 * directory; subdirectories are not searched. In each file, XInclude elements are first replaced
 * by the contents of the referenced files. XIncludeElement elements are then replaced by
 * XPath-selected fragments. The expanded document is mapped by the ACORD document mapper, and
 * every product in its policy product list is added to a thread-safe bag.
 */
using log4net;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using FendeVan.Core.Repositories.Mappers;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Repositories
{
    public class PolicyProductsFromXmlFilesRepository : IPolicyProductsRepository
    {
        private readonly IAcordDocumentMapper _acordDocumentMapper;
        private bool _hasBeenInitialized;
        private bool _isInitializing;
        private readonly string _filesPath;

        public ConcurrentBag<PolicyProduct> PolicyProducts { get; }

        public PolicyProductsFromXmlFilesRepository(IAcordDocumentMapper acordDocumentMapper, string filesPath)
        {
            PolicyProducts = new ConcurrentBag<PolicyProduct>();
            _acordDocumentMapper = acordDocumentMapper;
            _filesPath = filesPath;
            InitializeFactory();
        }

        private void InitializeFactory()
        {
            // The two flags turn a repeated call into a no-op. Because _isInitializing is set
            // before the directory check, a missing directory also makes later calls return at
            // once, leaving the bag empty.
            if (_isInitializing || _hasBeenInitialized)
            {
                return;
            }

            _isInitializing = true;

            if (!Directory.Exists(Path.GetFullPath(_filesPath)))
            {
                return;
            }

            foreach (var xml201ProductFilePath in Directory.GetFiles(_filesPath, "*.xml", SearchOption.TopDirectoryOnly))
            {
                _log.Debug(" -- Start building policy product from: " + xml201ProductFilePath);

                var xml201XDocument = XDocument.Load(xml201ProductFilePath);
                // Includes are expanded before the XPath fragments, so XIncludeElement references
                // brought in by an included file are replaced as well.
                AggregateInclusion(xml201XDocument);
                AggregateValue(xml201XDocument);

                // The mapped document must carry a response with an OLifE and a policy product
                // list; products from all files accumulate in the same bag.
                foreach (var policyProduct in this._acordDocumentMapper.Populate(xml201XDocument).TXLifeResponse.OLifE.PolicyProductList)
                {
                    this.PolicyProducts.Add(policyProduct);
                }
                _log.Debug(" -- End building policy product from: " + xml201ProductFilePath);
            }

            _hasBeenInitialized = true;
        }

        private void AggregateInclusion(XContainer xml201XDocument)
        {
            // The matches are copied to a list first because each ReplaceWith changes the tree
            // that Descendants would still be walking.
            var elements = xml201XDocument.Descendants("XInclude").ToList();
            if (!elements.Any())
            {
                return;
            }

            foreach (var element in elements)
            {
                var href = element.Attribute("href").Value;
                // The href is resolved against the repository directory, not against the including
                // file, at every nesting level.
                var xml201Xinclude = XDocument.Load(Path.Combine(_filesPath, href));
                // The included file's own includes are expanded first, so nested includes are
                // resolved before its content is copied in.
                this.AggregateInclusion(xml201Xinclude);
                // The included file's root must be XIncludeContent; its child elements take the
                // place of the XInclude element.
                var elementsToInclude = xml201Xinclude.Element("XIncludeContent").Elements();
                element.ReplaceWith(elementsToInclude);
            }
        }

        private void AggregateValue(XContainer xml201XDocument)
        {
            var elements = xml201XDocument.Descendants("XIncludeElement").ToList();
            if (!elements.Any())
            {
                return;
            }

            foreach (var element in elements)
            {
                var href = element.Attribute("href").Value;
                var xml201Xinclude = XDocument.Load(Path.Combine(_filesPath, href));

                // An XIncludeElement without an xPath attribute is left in the document unchanged.
                if (element.Attribute("xPath") != null)
                {
                    var xPath = element.Attribute("xPath").Value;
                    this.AggregateInclusion(xml201Xinclude);
                    // The XPath is evaluated from the XIncludeContent root, and only the first
                    // matching element is used.
                    var elementsToInclude = xml201Xinclude.Element("XIncludeContent").XPathSelectElement(xPath); ;
                    element.ReplaceWith(elementsToInclude);
                }
            }
        }

        private static readonly ILog _log = LogManager.GetLogger(typeof(PolicyProductsFromXmlFilesRepository));
    }
}
