/*
 * Holds the assumptions of one illustration basis together with a link back to its
 * IllustrationRequestDcl parent. BuildFromXml fills the assumption names as raw text and the rate
 * and blend values as doubles, taken from matching descendants of the element. Extra per-basis
 * values are read through GetField from the Fields dictionary. BuildFromXml does not populate
 * Fields, so it has to be filled separately before GetField runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using FendeVan.Engine.Library.Helpers;
using log4net;
using Ninject.Parameters;

namespace FendeVan.Engine.Library.Dcl
{
 public class BaseIllustrationBasisDcl
 {
 public string IllustrationBasisGuid { get; set; }
 public string IllustrationRequestGuid { get; set; }
 public string InterestAssumption { get; set; }
 public Double InterestAssumptionRate { get; set; }
 public string MortalityAssumption { get; set; }
 public Double MortalityAssumptionBlend { get; set; }
 public string DividendAssumption { get; set; }
 public Double DividendAssumptionBlend { get; set; }
 public string AnchorBasisIndicator { get; set; }
 public IllustrationRequestDcl IllustrationRequest { get; set; }
 public Dictionary<IllustrationBasisFieldPk, IllustrationBasisFieldDcl> Fields { get; set; }
 }
 public class IllustrationBasisDcl : BaseIllustrationBasisDcl
 {
 public object GetField(string fieldName)
 {
 foreach (var item in Fields)
 {
 // Matching is case-insensitive because both sides go through ToLowerInvariant. The first hit is
 // returned and no hit returns null; a null Fields or fieldName throws.
 if (item.Key.FieldName.ToLowerInvariant().Equals(fieldName.ToLowerInvariant()))
 return item.Value.FieldValue;
 }
 return null;
 }

 internal static IllustrationBasisDcl BuildFromXml(XElement element,IllustrationRequestDcl parent)
 {
 var dcl = new IllustrationBasisDcl();
 dcl.IllustrationRequest = parent;
 // Every descendant is checked by name, so a matching element nested deeper overwrites one seen
 // earlier. Unknown names are ignored.
 foreach (var itemElement in element.Descendants())
 {
 if (itemElement.Name.ToString().Equals("IllustrationBasisGuid"))
 {
 dcl.IllustrationBasisGuid = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("IllustrationRequestGuid"))
 {
 dcl.IllustrationRequestGuid = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("AnchorBasisIndicator"))
 {
 dcl.AnchorBasisIndicator = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("MortalityAssumption"))
 {
 dcl.MortalityAssumption = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("MortalityAssumptionBlend"))
 {
 // double.Parse uses the invariant culture and throws on empty or malformed text. The same holds
 // for the other blend and rate fields.
 dcl.MortalityAssumptionBlend = double.Parse(itemElement.Value, CultureInfo.InvariantCulture);
 }
 else if (itemElement.Name.ToString().Equals("InterestAssumption"))
 {
 dcl.InterestAssumption = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("InterestAssumptionRate"))
 {
 // With the invariant culture, text such as "0.045" reads as 0.045 even when the thread culture
 // uses a decimal comma.
 dcl.InterestAssumptionRate = double.Parse(itemElement.Value, CultureInfo.InvariantCulture);
 }
 else if (itemElement.Name.ToString().Equals("DividendAssumption"))
 {
 dcl.DividendAssumption = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("DividendAssumptionBlend"))
 {
 dcl.DividendAssumptionBlend = double.Parse(itemElement.Value, CultureInfo.InvariantCulture);
 }

 }
 return dcl;
 }


 }
}
