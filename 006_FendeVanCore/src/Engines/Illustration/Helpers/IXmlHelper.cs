/*
 * Builds and reads LINQ to XML trees by child name or by XPath. It can append, create, or
 * fill-or-create children, build the chain of nodes a path names (optionally with a value or an
 * attribute), and read text, attribute values, lists of texts, integers and decimals. The read
 * methods come with or without a default value. It also formats a document as text, renames an
 * element, and builds identifier strings from a base id, a prefix or an entity type, or from an
 * insured or an agent.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.Helpers
{
    public interface IXmlHelper
    {
        XElement AppendChild(XElement parent, string childName, string childText);

        XElement AppendChild(XElement parent, string childName);

        void AppendChild(XElement parent, XElement child);

        XElement GetOrCreateChild(XElement parent, string childName);

        XElement CreateChild(XElement parent, string childName, string childText);

        XElement FillOrCreateChild(XElement parent, string childName, string childText);

        XElement BuildXPathNodes(XElement parentNode, string xPath);

        XElement BuildXPathNodes(XElement parentNode, string xPath, string value);

        XElement BuildXPathNodes(XElement parentNode, string xPath, string attributeName, string attributeValue, string nodeInnerText);

        string GetChildText(XElement parent, string xPath);

        string GetAttributeValue(XElement parentNode, string xPath, string attributeName);

        string GetChildText(XElement parent, string xPath, string defaultValue);

        IList<string> GetChildrenText(XElement parent, string xPath);

        int GetChildIntValue(XElement parent, string xPath, int defaultValue);

        decimal GetChildDecimalValue(XElement parent, string xPath, decimal defaultValue);

        /// <summary>
        /// Unlike the overload above, this one takes no default and returns a nullable decimal.
        /// </summary>
        decimal? GetChildDecimalValue(XElement parent, string xPath);

        string FormatXml(XDocument doc);

        XElement RenameElement(XElement e, string newName);

        string FormatIdentifier(string baseId);

        string FormatIdentifier(Type entityType, string baseId);

        string FormatIdentifier(string prefix, string baseId);

        string FormatPartyIdentifier(Models.Insured insured);

        string FormatAgentIdentifier(Models.Agent agent);
    }
}
