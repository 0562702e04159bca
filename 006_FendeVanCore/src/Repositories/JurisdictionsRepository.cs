/*
 * Reads one XML file of jurisdictions into a list when constructed, turning each Jurisdiction
 * element under the Jurisdictions root into a Jurisdiction that holds the element's text and
 * attributes.
 */
using FendeVan.Core.Models.ACORD2;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections.Generic;

namespace FendeVan.Core.Repositories
{
    public class JurisdictionsRepository : IJurisdictionsRepository
    {
        private readonly string _jurisdictionsFilePath;

        public List<Jurisdiction> Jurisdictions { get; private set; }

        public JurisdictionsRepository(string jurisdictionsFilePath)
        {
            _jurisdictionsFilePath = jurisdictionsFilePath;
            InitializeRepository();
        }

        private void InitializeRepository()
        {
            // A missing file returns before the list is created, so Jurisdictions stays null
            // rather than empty.
            if (!File.Exists(_jurisdictionsFilePath))
            {
                return;
            }

            var xDocument = XDocument.Load(_jurisdictionsFilePath);
            // The path is absolute: only Jurisdiction elements directly under a root named
            // Jurisdictions are read, and any other root yields an empty list.
            var jurisdictionNodes = xDocument.XPathSelectElements("/Jurisdictions/Jurisdiction");

            this.Jurisdictions = new List<Jurisdiction>();

            foreach (var jurisdictionNode in jurisdictionNodes)
            {
                this.Jurisdictions.Add(this.CreateJurisdictionFromXElement(jurisdictionNode));
            }
        }

        private Jurisdiction CreateJurisdictionFromXElement(XElement jurisdictionNode)
        {
            // Value is the concatenated text of the element and all its descendants.
            var jurisdiction = new Jurisdiction { Value = jurisdictionNode.Value };

            foreach (var attribute in jurisdictionNode.Attributes())
            {
                // Attributes are keyed by local name through the indexer, so attributes with the
                // same local name in different namespaces leave only the later value.
                jurisdiction.Attributes[attribute.Name.LocalName] = attribute.Value;
            }

            return jurisdiction;
        }
    }
}
