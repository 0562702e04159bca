/*
 * Holds one fund record. BuildFromSQLObject copies the recognised columns of a row dictionary into
 * string properties. GetField looks values up in Fields, which the builder never fills, so Fields
 * must be assigned before GetField is called.
 */
using System;
using System.Collections.Generic;

using FendeVan.Engine.Library.Helpers;
using log4net;
using Ninject.Parameters;

namespace FendeVan.Engine.Library.Dcl
{
 public class BaseFundDcl
 {
 public string FundGUID { set; get; }
 public string FundName { set; get; }
 public string TypeCode { set; get; }
 public string CurrencyCode { set; get; }
 public string CALENDARCODE { set; get; }
 public string COMPANYGUID { set; get; }
 public Dictionary<FundFieldPk, FundFieldDcl> Fields { set; get; }
 }

 public class FundDcl : BaseFundDcl
 {
 public object GetField(string fieldName)
 {
 foreach (var item in Fields)
 {
 // Both sides are lowered with ToLowerInvariant, so "ABC" matches "abc". The first match in
 // enumeration order wins, and no match returns null.
 if (item.Key.FieldName.ToLowerInvariant().Equals(fieldName.ToLowerInvariant()))
 return item.Value.FieldValue;
 }
 return null;
 }

 internal static FundDcl BuildFromSQLObject(Dictionary<string, object> row)
 {
 var dcl = new FundDcl();
 foreach (var item in row)
 {
 switch (item.Key)
 {
 case "FundGUID":
 // Column names match case-sensitively. A null value throws here, and any other value is stored as
 // its ToString text.
 dcl.FundGUID = item.Value.ToString();
 break;

 case "FundName":
 dcl.FundName = item.Value.ToString();
 break;

 case "TypeCode":
 dcl.TypeCode = item.Value.ToString();
 break;

 case "CurrencyCode":
 dcl.CurrencyCode = item.Value.ToString();
 break;

 case "CALENDARCODE":
 dcl.CALENDARCODE = item.Value.ToString();
 break;

 case "COMPANYGUID":
 dcl.COMPANYGUID = item.Value.ToString();
 break;

 default:
 break;
 }
 }
 return dcl;
 }


 }
}
