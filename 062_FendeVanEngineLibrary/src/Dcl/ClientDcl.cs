/*
 * Holds one client record built from XML. The text of each descendant whose name matches a
 * property is copied in; DateOfBirth becomes a DateTime and the rest stay strings. GetField reads
 * a property back through reflection by its exact name.
 */
using System;
using System.Xml.Linq;
using FendeVan.Engine.Library.Helpers;
using log4net;
using Ninject.Parameters;

namespace FendeVan.Engine.Library.Dcl
{
 public class BaseClientDcl 
 {

 public string ClientGuid { get; set; }
 public string Sex { get; set; }
 public DateTime DateOfBirth { get; set; }
 public string FirstName { get; set; }
 public string LastName { get; set; }
 public string TypeCode { get; set; }
 }

 public class ClientDcl : BaseClientDcl
 {
 public object GetField(string fieldName)
 {
 // An unknown or wrongly cased name yields a null PropertyInfo, and calling GetValue on it throws
 // NullReferenceException.
 return GetType().GetProperty(fieldName).GetValue(this);
 }

 /// <summary>
 /// DateOfBirth is read from its element as an XML date value.
 /// </summary>
 internal static ClientDcl BuildFromXml(XElement element, BasePolicyDcl parent)
 {
 var dcl = new ClientDcl();
 foreach (var itemElement in element.Descendants())
 {
 if (itemElement.Name.ToString().Equals("ClientGuid"))
 {
 dcl.ClientGuid = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("Sex"))
 {
 dcl.Sex = itemElement.Value;
 } 
 else if (itemElement.Name.ToString().Equals("FirstName"))
 {
 dcl.FirstName = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("LastName"))
 {
 dcl.LastName = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("TypeCode"))
 {
 dcl.TypeCode = itemElement.Value;
 }
 else if (itemElement.Name.ToString().Equals("DateOfBirth"))
 {
 // The explicit conversion throws FormatException on empty or malformed text, which aborts the
 // whole build.
 dcl.DateOfBirth = (DateTime)itemElement;
 }



 }
 return dcl;
 }


 }
}
