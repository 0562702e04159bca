/*
 * Builds an AsSegmentField from an XmlElement by reading its direct children. The guid, name and
 * type code are copied as text. Whichever of the four typed value elements is present is stored as
 * the raw string Value, with no conversion. FieldTypeCode is kept beside it so a caller can decide
 * how to interpret that text.
 */
namespace FendeVan.Engine.Library.Legacy
{
    public class AsSegmentField
    {
        public string SegmentGuid { get; set; }
        public string FieldName { get; set; }
        public string FieldTypeCode { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// The value is not included in the output.
        /// </summary>
        public override string ToString()
        {
            return "SegmentField: " + this.FieldName + " type: " + this.FieldTypeCode;
        }

        public static AsSegmentField BuildFromXml(System.Xml.XmlElement element)
        {
            // A property stays null when its element is absent; for example, a field with no value
            // element has a null Value.
            var result = new AsSegmentField();
            foreach (System.Xml.XmlNode node in element.ChildNodes)
            {
                switch (node.Name)
                {
                    case "SegmentGuid":
                        result.SegmentGuid = node.InnerText;
                        break;
                    case "FieldName":
                        result.FieldName = node.InnerText;
                        break;
                    case "FieldTypeCode":
                        result.FieldTypeCode = node.InnerText;
                        break;
                    // All four value kinds write the same string property. If more than one is
                    // present, the last in document order wins.
                    case "TextValue":
                        result.Value = node.InnerText;
                        break;
                    // Stored unparsed: <FloatValue>2.5</FloatValue> gives Value "2.5", not a
                    // number.
                    case "FloatValue":
                        result.Value = node.InnerText;
                        break;
                    case "IntValue":
                        result.Value = node.InnerText;
                        break;
                    // Dates are kept in their XML text form; no culture-based parsing happens
                    // here.
                    case "DateValue":
                        result.Value = node.InnerText;
                        break;
                }
            }
            return result;
        }
    }
}
