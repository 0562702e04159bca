/*
 * Holds one allocation record and fills it from XML by copying the text of each recognised
 * descendant element into the matching property. GetField reads a property back through reflection
 * by its exact, case-sensitive name.
 */
using System;
using System.Xml.Linq;
using FendeVan.Engine.Library.Helpers;
using log4net;
using Ninject.Parameters;

namespace FendeVan.Engine.Library.Dcl
{
 public class BaseAllocationDcl
 {
 public string AllocationGuid { get; set; }
 public string TypeCode { get; set; }
 public string RelatedGuid { get; set; }
 public string FundGuid { get; set; }
 public string AllocationMethodCode { get; set; }
 public string AllocationPercent { get; set; }
 public Decimal AllocationAmount { get; set; }

 }
 public class AllocationDcl : BaseAllocationDcl
 {
 public object GetField(string fieldName)
 {
 // An unknown name makes GetProperty return null, so the GetValue call then throws
 // NullReferenceException.
 return GetType().GetProperty(fieldName).GetValue(this);
 }

 internal static AllocationDcl BuildFromXml(XElement element,BasePolicyDcl parent)
 {
 var dcl = new AllocationDcl();
 // Descendants also visits nested elements, so a recognised name that appears twice at any depth
 // overwrites the earlier value. Unrecognised names are skipped.
 foreach (var itemElement in element.Descendants())
 {
 if (itemElement.Name.ToString().Equals("AllocationGuid"))
 {
 dcl.AllocationGuid = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("RelatedGuid"))
 {
 dcl.RelatedGuid = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("FundGuid"))
 {
 dcl.FundGuid = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("AllocationMethodCode"))
 {
 dcl.AllocationMethodCode = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("AllocationPercent"))
 {
 dcl.AllocationPercent = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("AllocationAmount"))
 {
 // Convert.ToDecimal parses with the current culture and throws FormatException on empty or
 // non-numeric text. AllocationPercent, by contrast, is kept as raw text.
 dcl.AllocationAmount = Convert.ToDecimal(itemElement.Value);
 }
 else if (itemElement.Name.ToString().Equals("TypeCode"))
 {
 dcl.TypeCode = itemElement.Value;
 }
 
 

 }
 return dcl;
 }


 }
}
