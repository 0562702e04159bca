/*
 * Holds one policy field read from XML. The type of Value is set by which value element appears:
 * TextValue stores a string, FloatValue a double, IntValue an int and DateValue a DateTime.
 */
using System;
using System.Xml;

namespace FendeVan.Engine.Library.Legacy
{
    public class AsPolicyField
    {
        public string FieldTypeCode { get; set; }

        public string PolicyGuid { get; set; }

        public string FieldName { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// The typed getters are plain casts of the stored object, so they work only for the
        /// matching type. A field read from IntValue returns from GetValueInt, but GetValueFloat
        /// throws InvalidCastException; a null Value makes the value-type getters throw.
        /// </summary>
        public int GetValueInt()
        {
            return (int)Value;
        }

        public double GetValueFloat()
        {
            return (double)Value;
        }

        public string GetValueString()
        {
            return (string)Value;
        }

        public DateTime GetValueDate()
        {
            return (DateTime)Value;
        }

        /// <summary>
        /// FieldTypeCode is stored but does not choose the type; if several value elements appear,
        /// the last one wins. Numbers and dates parse with the current culture and throw
        /// FormatException on bad text.
        /// </summary>
        public static AsPolicyField BuildFromXml(XmlElement element)
        {
            AsPolicyField asPolicyField = new AsPolicyField();

            foreach (XmlNode node in element.ChildNodes)
            {
                switch (node.Name)
                {
                    case "PolicyGuid":
                        asPolicyField.PolicyGuid = node.InnerText;
                        break;
                    case "FieldName":
                        asPolicyField.FieldName = node.InnerText;
                        break;
                    case "FieldTypeCode":
                        asPolicyField.FieldTypeCode = node.InnerText;
                        break;
                    case "TextValue":
                        asPolicyField.Value = node.InnerText;
                        break;
                    case "FloatValue":
                        asPolicyField.Value = double.Parse(node.InnerText);
                        break;
                    case "IntValue":
                        asPolicyField.Value = int.Parse(node.InnerText);
                        break;
                    case "DateValue":
                        asPolicyField.Value = DateTime.Parse(node.InnerText);
                        break;
                }
            }

            return asPolicyField;
        }
    }
}
