using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections.Generic;
using FendeVan.Core.Models;
using System.Xml.Serialization;
using System.Globalization;

namespace FendeVan.Core.Engines.Illustration.Helpers
{
    public class XmlHelper : IXmlHelper
    {
        #region Element Manipulation

        public XElement AppendChild(XElement parent, string childName, string childText)
        {
            XElement childNode = AppendChild(parent, childName);
            childNode.SetValue(childText);
            return childNode;
        }

        /// <summary>
        /// Always adds a new element even if one with that name exists, and returns that new element.
        /// </summary>
        public XElement AppendChild(XElement parent, string childName)
        {

            XElement childNode = new XElement(childName);
            parent.Add(childNode);
            return childNode;
        }

        public void AppendChild(XElement parent, XElement child)
        {
            parent.Add(child);
        }

        /// <summary>
        /// Reuses the first existing child with that name, so repeated calls never create
        /// duplicates.
        /// </summary>
        public XElement GetOrCreateChild(XElement parent, string childName)
        {
            XElement child = parent.Element(childName);
            if (child == null)
            {
                return AppendChild(parent, childName);
            }
            return child;
        }

        public XElement CreateChild(XElement parent, string childName, string childText)
        {
            return AppendChild(parent, childName, childText);
        }

        public XElement FillOrCreateChild(XElement parent, string childName, string childText)
        {
            XElement child = GetOrCreateChild(parent, childName);
            child.SetValue(childText);
            return child;
        }


        #endregion

        #region XPath related

        /// <summary>
        /// Begins interpreting xpath at the xmlElement and will build a path of elements based on the components of 
        /// the xPath you pass in. This will throw an error if the xPath is invalid.
        /// </summary>
        public XElement BuildXPathNodes(XElement parentNode, string xPath)
        {

            XElement currentNode = parentNode;

            string[] pathSegments = xPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            string lastSegment = string.Empty;
            foreach (string path in pathSegments)
            {
                lastSegment = path;

                // we're making an attribute
                if (lastSegment.StartsWith("@"))
                {
                    lastSegment = lastSegment.Substring(1);
                    if (currentNode.Attribute(lastSegment) != null)
                    {
                        currentNode.SetAttributeValue(lastSegment, string.Empty);
                    }
                    else
                    {
                        currentNode.Add(new XAttribute(lastSegment, string.Empty));
                    }
                }
                else
                {

                    // GetOrCreateChild traverses the XML document and creates for you if not there
                    currentNode = GetOrCreateChild(currentNode, lastSegment);
                }
            }

            return currentNode;
        }

        /// <summary>
        /// Begins interpreting xpath at the xmlElement and will build a path of elements based on 
        /// the components of  the xPath you pass in. Additionally, this will then use that path to set the 
        /// value of the last element in the path and then return that xml element to the caller
        /// </summary>
        public XElement BuildXPathNodes(XElement parentNode, string xPath, string value)
        {

            XElement currentNode = BuildXPathNodes(parentNode, xPath);
            currentNode.SetValue(value);

            return currentNode;
        }

        /// <summary>
        /// The attribute is set only when both its name and value are non-empty, and the text only
        /// when it is non-empty, so empty arguments never clear existing values.
        /// </summary>
        public XElement BuildXPathNodes(XElement parentNode, string xPath, string attributeName, string attributeValue, string nodeInnerText)
        {
            XElement currentNode = BuildXPathNodes(parentNode, xPath);


            if (!string.IsNullOrEmpty(attributeName) && !string.IsNullOrEmpty(attributeValue))
            {
                currentNode.SetAttributeValue(attributeName, attributeValue);
            }

            if (!string.IsNullOrEmpty(nodeInnerText))
            {
                currentNode.SetValue(nodeInnerText);
            }


            return currentNode;
        }

        /// <summary>
        /// Workhorse method that works with LinqToXml's XPath for finding child elements on a parent element. It
        /// can also read from attributes in the same manner by passing in an xpath that is of the following type:
        /// Following pattern:
        /// /element-name[attribute-name='attribute-value']/child-0/child-0-1
        /// </summary>
        public string GetChildText(XElement parent, string xPath)
        {

            string returnValue = string.Empty;
            if (parent != null)
            {
                XElement element = string.IsNullOrEmpty(xPath) ? parent : parent.XPathSelectElement(xPath);
                if (element != null)
                {
                    return element.Value;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns an empty string for a null parent, an empty path or name, or no matching element
        /// or attribute.
        /// </summary>
        public string GetAttributeValue(XElement parentNode, string xPath, string attributeName)
        {
            string returnValue = string.Empty;

            if (parentNode != null && !string.IsNullOrEmpty(xPath) && !string.IsNullOrEmpty(attributeName))
            {
                XElement element = parentNode.XPathSelectElement(xPath);
                if (element != null)
                {
                    XAttribute attribute = element.Attribute(attributeName);
                    if (attribute != null)
                    {
                        returnValue = attribute.Value;
                    }
                }
            }
            return returnValue;
        }

        public string GetChildText(XElement parent, string xPath, string defaultValue)
        {

            string returnValue = GetChildText(parent, xPath);

            // An empty text is treated like a missing one, so it yields the default.
            return (!string.IsNullOrEmpty(returnValue)) ? returnValue : defaultValue;

        }

        public IList<string> GetChildrenText(XElement parent, string xPath)
        {
            List<string> values = new List<string>();
            if (parent != null)
            {
                // select the children
                values.AddRange(from childNode in parent.XPathSelectElements(xPath)
                                select childNode.Value);
            }
            return values;
        }

        /// <summary>
        /// Missing or non-integer text yields the default; parsing uses the current culture.
        /// </summary>
        public int GetChildIntValue(XElement parent, string xPath, int defaultValue)
        {
            string textValue = GetChildText(parent, xPath);

            int returnValue;
            if (int.TryParse(textValue, out returnValue))
            {
                return returnValue;
            }
            return defaultValue;
        }

        /// <summary>
        /// Parsing uses the invariant culture, so a period is always read as the decimal separator.
        /// </summary>
        public decimal GetChildDecimalValue(XElement parent, string xPath, decimal defaultValue)
        {
            string textValue = GetChildText(parent, xPath);

            decimal returnValue;
            if (decimal.TryParse(textValue, NumberStyles.Number, CultureInfo.InvariantCulture, out returnValue))
            {
                return returnValue;
            }
            return defaultValue;
        }

        public decimal? GetChildDecimalValue(XElement parent, string xPath)
        {
            string textValue = GetChildText(parent, xPath);

            decimal returnValue;
            if (decimal.TryParse(textValue, NumberStyles.Number, CultureInfo.InvariantCulture, out returnValue))
            {
                return returnValue;
            }
            return null;
        }


        #endregion

        /// <summary>
        /// The writer is UTF-8, so the byte order mark is also read back by the StreamReader.
        /// </summary>
        public string FormatXml(XDocument doc)
        {

            using (var stream = new MemoryStream())
            {
                var xmlTextWriter = new XmlTextWriter(stream, System.Text.Encoding.UTF8) { Formatting = Formatting.Indented };

                doc.Save(xmlTextWriter);
                xmlTextWriter.Flush();

                stream.Seek(0, SeekOrigin.Begin);
                var reader = new StreamReader(stream);

                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Only attributes and child elements move to the new element; text directly inside the
        /// original is dropped. A detached element is not replaced.
        /// </summary>
        public XElement RenameElement(XElement e, string newName)
        {
            XElement result = new XElement(newName);
            // copy attributes
            foreach (XAttribute a in e.Attributes()) result.Add(new XAttribute(a.Name, a.Value));
            // copy nodes
            foreach (XElement child in e.Elements())
            {
                result.Add(child);
            }
            // replace node
            if (e.Parent != null) e.ReplaceWith(result);
            // return new node
            return result;
        }

        #region Identity Creation

        /// <summary>
        /// Returns the id prefixed with an underscore
        /// </summary>
        public string FormatIdentifier(string baseId)
        {
            return string.Format("_{0}", baseId);
        }
        /// <summary>
        /// Returns the type name and the id joined by an underscore
        /// </summary>
        public string FormatIdentifier(Type entityType, string baseId)
        {
            return string.Format("{0}_{1}", entityType.Name, baseId);
        }

        public string FormatIdentifier(string prefix, string baseId)
        {
            return string.Format("{0}_{1}", prefix, baseId);
        }

        /// <summary>
        /// Returns an identifier built from the insured's name, gender and age
        /// </summary>
        public string FormatPartyIdentifier(Insured insured)
        {
            // Name, gender and age are joined with no separator, so different insureds can produce
            // the same identifier.
            return string.Format("{0}{1}{2}{3}", insured.Participant.FirstName, insured.Participant.LastName, insured.Participant.Gender, insured.Participant.Age);
        }

        /// <summary>
        /// Returns an identifier built from the agent's code and name
        /// </summary>
        public string FormatAgentIdentifier(Agent agent)
        {
            return string.Format("{0}{1}{2}", agent.Code, agent.FirstName, agent.LastName);
        }
        #endregion
    }
}
