/*
 * Builds an AsSegment from an XmlElement using the System.Xml DOM instead of LINQ to XML. It reads
 * the guid and status children and hands each AsSegmentField child of SegmentFields to
 * AsSegmentField.BuildFromXml. The resulting segment holds every field the XML lists, in document
 * order.
 */
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Engine.Library.Legacy
{
    public class AsSegment
    {
        public string SegmentGuid { get; set; }
        public string PolicyGuid { get; set; }
        public string StatusCode { get; set; }
        public List<AsSegmentField> SegmentFields { get; set; }

        /// <summary>
        /// Private, so instances come only from BuildFromXml. Creating the list here means
        /// SegmentFields is never null, even when the XML has no SegmentFields element.
        /// </summary>
        private AsSegment()
        {
            SegmentFields = new List<AsSegmentField>();
        }

        public static AsSegment BuildFromXml(System.Xml.XmlElement element)
        {
            var result = new AsSegment();
            // Only direct children are visited. Text and comment nodes have names like "#text", so
            // they fall through the switch.
            foreach (System.Xml.XmlNode node in element.ChildNodes)
            {
                // XmlNode.Name includes any prefix, so a prefixed element matches no case.
                switch (node.Name)
                {
                    case "SegmentGuid":
                        result.SegmentGuid = node.InnerText;
                        break;
                    case "PolicyGuid":
                        result.PolicyGuid = node.InnerText;
                        break;
                    case "StatusCode":
                        result.StatusCode = node.InnerText;
                        break;
                    // Several SegmentFields elements all append to the same list; none replaces
                    // the others.
                    case "SegmentFields":
                        // Only direct children named AsSegmentField are kept, so deeper or
                        // differently named nodes are skipped.
                        var fieldNodes = from System.Xml.XmlNode childNode in node.ChildNodes
                                         where childNode.Name == "AsSegmentField"
                                         select childNode;

                        foreach (System.Xml.XmlNode fieldNode in fieldNodes)
                        {
                            result.SegmentFields.Add(AsSegmentField.BuildFromXml((System.Xml.XmlElement)fieldNode));
                        }
                        break;
                }
            }
            return result;
        }
    }
}
