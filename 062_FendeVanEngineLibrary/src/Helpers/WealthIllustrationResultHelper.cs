/*
 * Turns a calculation object into an XML result. GenerateOutput builds a root that holds the
 * request's AsActivity and AsPolicy elements plus a VariableMap branch, then passes public fields
 * of the object, found by reflection, to OutputField. OutputField writes each non-null field as a
 * keyed entry with a formatted value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers.Interface;
using System.Reflection;
using System.Globalization;
using System.Threading;

namespace FendeVan.Engine.Library.Helpers
{
 public class IllustrationResultMapping
 {
 public string InputName { get; set; }
 public string OutputName { get; set; }
 public IllustrationResultMapping(string input, string output)
 {
 InputName = input;
 OutputName = output;
 }
 }
 public class WealthIllustrationResultHelper : IIllustrationResultHelper
 {
 public XDocument GenerateOutput(List<IllustrationResultMapping> mapping, object varObject, XDocument request)
 {

 var outputDocument = new XDocument();
 var root = new XElement("AsActivityQuoteResult");

 // Descendants finds matching elements at any depth, so nested or repeated ones are all added in
 // document order.
 root.Add(request.Descendants("AsActivity"));
 root.Add(request.Descendants("AsPolicy"));



 // The root is attached to the document before it is filled. Later additions to root still appear
 // because the document holds this same element.
 outputDocument.Add(root);


 var outputElement = new XElement("AsActivityProcessResult");

 var mathOutputElement = new XElement("AsMathCalculation");
 var variableMapElement = new XElement("VariableMap");
 mathOutputElement.Add(variableMapElement);
 outputElement.Add(mathOutputElement);
 root.Add(outputElement);


 // GetFields() returns only public fields, so properties and non-public fields never reach the
 // output.
 var fields = varObject.GetType().GetFields();
 
 if (mapping != null && mapping.Count > 0)
 {
 var outputKeyStore = new HashSet<string>();
 // OrderBy is stable, so for a repeated OutputName the earliest mapping in the list is used. With
 // mappings (a to X) and (b to X), X comes from a; if a is not a field, X is still marked as taken
 // and no entry is written for it.
 foreach (var map in mapping.OrderBy(m => m.OutputName, StringComparer.Ordinal))
 {
 if (!outputKeyStore.Contains(map.OutputName))
 {
 outputKeyStore.Add(map.OutputName);

 var fieldInfo = fields.FirstOrDefault(f => f.Name == map.InputName);

 if(fieldInfo != null)
 {
 OutputField(variableMapElement, varObject, fieldInfo, map.OutputName);
 }
 }
 }
 }
 else
 {
 foreach (var fieldInfo in fields.OrderBy(f => f.Name, StringComparer.Ordinal))
 {
 OutputField(variableMapElement, varObject, fieldInfo, fieldInfo.Name);
 }
 }

 

 return outputDocument;
 }
 public void OutputField(XElement variableMapElement, object varObject, FieldInfo fieldInfo, string outputVariableName)
 {
 var variableElement = new XElement("AsMathVariable");

 variableElement.Add(new XElement("VariableName", outputVariableName));
 var valueElement = new XElement("Value");


 if (fieldInfo.FieldType == typeof(DateTime?))
 {
 var dateTime = (DateTime?)fieldInfo.GetValue(varObject);
 // A "/" in this format stands for the current culture's date separator, so 31 December 2020
 // prints as 12/31/2020 under en-US.
 valueElement.SetValue(dateTime.GetValueOrDefault().ToString("MM/dd/yyyy", System.Threading.Thread.CurrentThread.CurrentCulture));
 }
 else
 {
 valueElement.SetValue(fieldInfo.GetValue(varObject) == null ? "" : fieldInfo.GetValue(varObject).ToString());
 }


 // A null value returns before the variable is attached, so a null field produces no entry at all.
 if (fieldInfo.GetValue(varObject) == null)
 return;

 if (fieldInfo.FieldType == typeof(Double))
 {
 // The value is turned into current-culture text, parsed back, then formatted with F4 and no
 // provider: 0.05 becomes "0.0500" under en-US. Only exact Double fields take this branch; double?
 // fields keep their plain ToString text.
 double value = Convert.ToDouble( fieldInfo.GetValue(varObject).ToString());
 valueElement.SetValue(
 fieldInfo.GetValue(varObject) == null ? "" : value.ToString("F4"));
 }
 else if (fieldInfo.FieldType == typeof(Dictionary<string, object>))
 {
 var dictionary = (Dictionary<string, object>) fieldInfo.GetValue(varObject);
 valueElement.SetValue(string.Format("{{{0}}}",
 string.Join(", ", dictionary.Select(pair => pair.Key + "=" + pair.Value).ToArray())));
 }
 else if (fieldInfo.FieldType == typeof(Dictionary<string, string>))
 {
 var dictionary = (Dictionary<string, string>)fieldInfo.GetValue(varObject);
 valueElement.SetValue(string.Format("{{{0}}}",
 string.Join(", ", dictionary.Select(pair => pair.Key + "=" + pair.Value).ToArray())));
 }
 else if (fieldInfo.FieldType == typeof(Dictionary<string, int>))
 {
 var dictionary = (Dictionary<string, int>)fieldInfo.GetValue(varObject);
 valueElement.SetValue(string.Format("{{{0}}}",
 string.Join(", ", dictionary.Select(pair => pair.Key + "=" + pair.Value.ToString("D", CultureInfo.InvariantCulture)).ToArray())));
 }
 else if (fieldInfo.FieldType == typeof(Dictionary<string, double>))
 {
 var dictionary = (Dictionary<string, double>)fieldInfo.GetValue(varObject);
 // Each double uses F4 in the invariant culture, so a key rate holding 0.05 is written as
 // {rate=0.0500}.
 valueElement.SetValue(string.Format("{{{0}}}",
 string.Join(", ", dictionary.Select(pair => pair.Key + "=" + pair.Value.ToString("F4", CultureInfo.InvariantCulture)).ToArray())));
 }
 else if (fieldInfo.FieldType == typeof(List<string>))
 {
 var list = (List<string>)fieldInfo.GetValue(varObject);
 valueElement.SetValue(string.Format("[{0}]",
 string.Join(", ", list.Select(pair => pair).ToArray())));
 }
 else if (fieldInfo.FieldType == typeof(List<double?>))
 {
 var list = (List<double?>)fieldInfo.GetValue(varObject);
 // A null element prints as 0.0000, because GetValueOrDefault yields 0.
 valueElement.SetValue(string.Format("[{0}]",
 string.Join(", ", list.Select(pair => pair.GetValueOrDefault().ToString("F4", CultureInfo.InvariantCulture)).ToArray())));
 }
 else if (fieldInfo.FieldType == typeof(List<int?>))
 {
 var list = (List<int?>)fieldInfo.GetValue(varObject);
 valueElement.SetValue(string.Format("[{0}]",
 string.Join(", ", list.Select(pair => pair.GetValueOrDefault().ToString("D", CultureInfo.InvariantCulture)).ToArray())));
 }
 else if (fieldInfo.FieldType == typeof(List<double>))
 {
 var list = (List<double>)fieldInfo.GetValue(varObject);
 valueElement.SetValue(string.Format("[{0}]",
 string.Join(", ", list.Select(pair => pair.ToString("F4", CultureInfo.InvariantCulture)).ToArray())));
 }



 // Types without their own branch keep the ToString text set earlier.
 variableElement.Add(valueElement);

 var entry = new XElement("entry");
 entry.Add(new XAttribute("key", outputVariableName));
 entry.Add(variableElement);

 variableMapElement.Add(entry);


 }
 }
}
