/*
 * Reads typed values out of XML by element name. The text, int, double and date readers all go
 * through GetChildTextValue, and GetFieldValue chooses one of them from the element's
 * FieldTypeCode text.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace FendeVan.Engine.Library.Dcl
{
 internal class DclXmlHelper
 {
 public static string GetChildTextValue(XElement element, string xPath)
 {
 // The name is matched against descendants at any depth. No match gives an empty string, and more
 // than one match makes Single throw InvalidOperationException.
 var childElement = element.Descendants(xPath).Any() ? element.Descendants(xPath).Single() : null;
 return childElement != null ? childElement.Value : string.Empty;
 }
 public static double GetChildDoubleValue(XElement element, string xPath)
 {
 var valueString = GetChildTextValue(element, xPath);
 double value;
 // TryParse uses the current culture and leaves 0 on failure, so a missing or malformed value
 // reads as 0. GetChildIntValue behaves the same way.
 double.TryParse(valueString, out value);
 return value;
 }
 public static int GetChildIntValue(XElement element, string xPath)
 {
 var valueString = GetChildTextValue(element, xPath);
 int value;
 int.TryParse(valueString, out value);
 return value;
 }
 public static DateTime? GetChildDateValue(XElement element, string xPath)
 {
 var valueString = GetChildTextValue(element, xPath);
 DateTime value;
 // Missing or unparseable text gives null rather than a default date.
 if (DateTime.TryParse(valueString, out value))
 return value;
 return null;
 }

 public static object GetFieldValue(XElement fieldElement)
 {
 var fieldTypeCode = GetChildTextValue(fieldElement, "FieldTypeCode");
 switch (fieldTypeCode)
 {
 case "01":
 return DclXmlHelper.GetChildDateValue(fieldElement, "DateValue");
 case "02":
 return DclXmlHelper.GetChildTextValue(fieldElement, "TextValue");
 case "03":
 return DclXmlHelper.GetChildIntValue(fieldElement, "IntValue");
 case "04":
 return DclXmlHelper.GetChildDoubleValue(fieldElement, "FloatValue");
 }

 // A missing FieldTypeCode arrives as an empty string and also ends up here. The message includes
 // all text inside the element.
 throw new ArgumentException(string.Format("Invalid FieldTypeCode '{0}' found in field element: {1}",
 fieldTypeCode, fieldElement.Value));
 }
 }
}
