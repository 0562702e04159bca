/*
 * Builds a policy object from an XML element by reading its direct children by name. Simple
 * children fill the scalar properties. The PolicyFields and Segments children are expanded into
 * AsPolicyField and AsSegment items through their own BuildFromXml methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace FendeVan.Engine.Library.Legacy
{
    public class AsPolicy
    {
        public string PolicyGuid { get; set; }

        public System.DateTime UpdatedGMT { get; set; }

        public string SatusCode { get; set; }

        public System.DateTime PlanDate { get; set; }

        public string PolicyNumber { get; set; }

        public string PolicyName { get; set; }

        public string PlanGuid { get; set; }

        public string CompanyGuid { get; set; }

        public string IssueStateCode { get; set; }

        public System.DateTime CreationDate { get; set; }

        public List<AsSegment> Segments { set; get; }

        public List<AsPolicyField> AsPolicyFields { set; get; }


        /// <summary>
        /// The private constructor leaves BuildFromXml as the only way to create an instance here,
        /// and starts both lists empty so they are non-null after construction.
        /// </summary>
        private AsPolicy()
        {
            Segments = new List<AsSegment>();
            AsPolicyFields = new List<AsPolicyField>();
        }

        /// <summary>
        /// Children with unrecognised names are ignored, and missing ones leave the defaults: null
        /// for strings and DateTime.MinValue for dates. A repeated scalar child overwrites the
        /// earlier value.
        /// </summary>
        public static AsPolicy BuildFromXml(XmlElement element)
        {
            AsPolicy asPolicy = new AsPolicy();
            foreach (XmlNode node in element.ChildNodes)
            {
                switch (node.Name)
                {
                    case "PolicyGuid":
                        asPolicy.PolicyGuid = node.InnerText;
                        break;
                    case "UpdatedGMT":
                        // DateTime.Parse uses the current culture and throws FormatException on
                        // text it cannot read, which aborts the whole build.
                        asPolicy.UpdatedGMT = System.DateTime.Parse(node.InnerText);
                        break;
                    case "SatusCode":
                        asPolicy.SatusCode = node.InnerText;
                        break;
                    case "PlanDate":
                        asPolicy.PlanDate = System.DateTime.Parse(node.InnerText);
                        break;
                    case "PolicyNumber":
                        asPolicy.PolicyNumber = node.InnerText;
                        break;
                    case "PolicyName":
                        asPolicy.PolicyName = node.InnerText;
                        break;
                    case "PlanGuid":
                        asPolicy.PlanGuid = node.InnerText;
                        break;
                    case "CompanyGuid":
                        asPolicy.CompanyGuid = node.InnerText;
                        break;
                    case "IssueStateCode":
                        asPolicy.IssueStateCode = node.InnerText;
                        break;
                    case "CreationDate":
                        asPolicy.CreationDate = System.DateTime.Parse(node.InnerText);
                        break;
                    case "PolicyFields":
                        // Only children named AsPolicyField are used, which also skips text and
                        // comment nodes; a second PolicyFields element appends to the same list.
                        foreach (var childNode in node.ChildNodes.Cast<XmlNode>().Where(childNode => childNode.Name == "AsPolicyField"))
                        {
                            asPolicy.AsPolicyFields.Add(AsPolicyField.BuildFromXml((XmlElement)childNode));
                        }
                        break;
                    case "Segments":
                        // Segments follow the same rule with AsSegment children.
                        foreach (var childNode in node.ChildNodes.Cast<XmlNode>().Where(childNode => childNode.Name == "AsSegment"))
                        {
                            asPolicy.Segments.Add(AsSegment.BuildFromXml((XmlElement)childNode));
                        }
                        break;
                }
            }
            return asPolicy;
        }
    }
}
