/*
 * Describes one extra value of an illustration basis, keyed by basis guid and field name.
 * BuildFromXml turns a field element into a key/value pair: the key carries the guid and name, and
 * the value carries the type code and a parsed value. The nested comparer lets a dictionary treat
 * keys with the same FieldName as one entry, whatever their guid.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace FendeVan.Engine.Library.Dcl
{
 public class BaseIllustrationBasisFieldDcl
 {
 public IllustrationBasisFieldPk Id { get; set; }
 public string FieldTypeCode { get; set; }
 public object FieldValue { get; set; }
 }
 public class BaseIllustrationBasisFieldPk
 {
 public string IllustrationBasisGuid { get; set; }
 public string FieldName { get; set; }
 }

 public class IllustrationBasisFieldPk : BaseIllustrationBasisFieldPk
 { 
 public class IllustrationBasisFieldPkComparer : IEqualityComparer<IllustrationBasisFieldPk>
 {
 public int GetHashCode(IllustrationBasisFieldPk illustrationBasisFieldPk)
 {
 // A null FieldName throws NullReferenceException when hashed.
 return illustrationBasisFieldPk.FieldName.GetHashCode();
 }

 public bool Equals(IllustrationBasisFieldPk illustrationBasisFieldPk1, IllustrationBasisFieldPk illustrationBasisFieldPk2)
 {
 return illustrationBasisFieldPk1.FieldName == illustrationBasisFieldPk2.FieldName;
 }
 }

 }
 public class IllustrationBasisFieldDcl : BaseIllustrationBasisFieldDcl
 {
 internal static KeyValuePair<IllustrationBasisFieldPk, IllustrationBasisFieldDcl> BuildFromXml(XElement element, IllustrationBasisDcl illusBasis)
 {
 var fieldPk = new IllustrationBasisFieldPk();
 var fieldDcl = new IllustrationBasisFieldDcl();

 foreach (var itemElement in element.Descendants())
 {
 if (itemElement.Name.ToString().Equals("IllustrationBasisGuid"))
 {
 fieldPk.IllustrationBasisGuid = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("FieldName"))
 {
 fieldPk.FieldName = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("FieldTypeCode"))
 {
 fieldDcl.FieldTypeCode = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("TextValue"))
 {
 fieldDcl.FieldValue = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("FloatValue"))
 {
 // These parses use the current culture, not the invariant culture used in IllustrationBasisDcl,
 // and they throw on empty or malformed text. Whichever value element comes last wins;
 // FieldTypeCode is stored but not used to choose between them.
 fieldDcl.FieldValue = double.Parse(itemElement.Value);
 }
 else if (itemElement.Name.ToString().Equals("IntValue"))
 {
 fieldDcl.FieldValue = int.Parse(itemElement.Value);
 }
 else if (itemElement.Name.ToString().Equals("DateValue"))
 {
 fieldDcl.FieldValue = DateTime.Parse(itemElement.Value);
 }
 }
 return new KeyValuePair<IllustrationBasisFieldPk, IllustrationBasisFieldDcl>(fieldPk, fieldDcl);
 }
 }
}
