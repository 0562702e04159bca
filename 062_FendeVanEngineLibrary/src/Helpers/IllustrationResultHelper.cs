/*
 * Turns the public fields of a calculation object into an XML response. The request's AsActivity
 * and AsPolicy elements are copied under an AsActivityQuoteResult root, and each chosen field
 * becomes an entry in a VariableMap nested under AsActivityProcessResult and AsMathCalculation.
 * GenerateOutput picks the fields and their output names, either from a mapping list or from every
 * public field, and passes each one to OutputField. OutputField formats the value by its declared
 * type and appends the entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.Engine.Library.Helpers
{
    public class IllustrationResultHelper : IIllustrationResultHelper
    {
        public XDocument GenerateOutput(List<IllustrationResultMapping> mapping, object varObject, XDocument request)
        {
            var response = new XDocument();

            //AsActivityQuoteResult node
            var actQuoteResult = new XElement("AsActivityQuoteResult");
            // Adding elements that already belong to the request copies them, so the request
            // document keeps its own nodes.
            actQuoteResult.Add(request.Descendants("AsActivity"));
            actQuoteResult.Add(request.Descendants("AsPolicy"));
            response.Add(actQuoteResult);

            //AsActivityProcessResult node
            var actionProcessResult = new XElement("AsActivityProcessResult");
            var mathCalculation = new XElement("AsMathCalculation");
            var variableMap = new XElement("VariableMap");
            mathCalculation.Add(variableMap);
            actionProcessResult.Add(mathCalculation);
            actQuoteResult.Add(actionProcessResult);

            // GetFields with no flags returns only public fields, so properties of the object are
            // never emitted.
            var fields = varObject.GetType().GetFields();
            if (mapping != null && mapping.Count > 0)
            {
                var keys = new HashSet<string>();
                // Sorting by OutputName with ordinal comparison fixes the output order, e.g.
                // "Zeta" before "alpha". Because the sort is stable, when two mappings share an
                // OutputName, the one earlier in the list is tried. The name is marked as used
                // even if its InputName matches no field.
                foreach (var map in mapping.OrderBy(m => m.OutputName, StringComparer.Ordinal))
                {
                    if (!keys.Contains(map.OutputName))
                    {
                        keys.Add(map.OutputName);
                        // InputName must equal the field name exactly, case included; a mapping
                        // that matches no field is skipped without any output.
                        var field = fields.FirstOrDefault(f => f.Name == map.InputName);
                        if (field != null)
                            OutputField(variableMap, varObject, field, map.OutputName);
                    }
                }
            }
            else
            {
                foreach (var field in fields.OrderBy(f => f.Name, StringComparer.Ordinal))
                {
                    OutputField(variableMap, varObject, field, field.Name);
                }
            }
            return response;
        }

        /// <summary>
        /// Builds one entry of the form entry key=name, holding AsMathVariable with VariableName
        /// and Value, and appends it to the given VariableMap. The value text is first set by a
        /// generic rule and then overwritten for the recognised double, dictionary and list types.
        /// </summary>
        public void OutputField(XElement variableMapElement, object varObject, FieldInfo fieldInfo, string outputVariableName)
        {
            var asMathVariable = new XElement("AsMathVariable");
            asMathVariable.Add(new XElement("VariableName", outputVariableName));
            var element = new XElement("Value");
            // A nullable date prints as month/day/year; the "/" in the format is the current
            // culture's date separator, so the text depends on the thread culture.
            if (fieldInfo.FieldType == typeof(DateTime?))
            {
                element.SetValue(
                    (fieldInfo.GetValue(varObject) == null ? "" : ((DateTime?)fieldInfo.GetValue(varObject)).GetValueOrDefault().ToString("MM/dd/yyyy", Thread.CurrentThread.CurrentCulture)));
            }
            else
            {
                element.SetValue(
                    (fieldInfo.GetValue(varObject) == null ? "" : fieldInfo.GetValue(varObject).ToString()));
            }

            // A null field ends here before anything is appended, so null values leave no entry at
            // all in the VariableMap.
            if (fieldInfo.GetValue(varObject) == null)
            {
                return;
            }

            // Doubles are reformatted with "F", which gives two decimals in the current culture,
            // e.g. 1234.567 becomes "1234.57".
            if (fieldInfo.FieldType == typeof(double))
            {
                var value = Convert.ToDouble(fieldInfo.GetValue(varObject).ToString());
                element.SetValue(
                    (fieldInfo.GetValue(varObject) == null ? "" : value.ToString("F")));
            }
            else if (fieldInfo.FieldType == typeof(Dictionary<string, object>))
            {
                var dictionary = (Dictionary<string, object>)fieldInfo.GetValue(varObject);
                // Dictionaries print as {key=value, ...} in enumeration order, e.g. {a=1, b=2};
                // object and string values use their plain text, while int and double values use
                // invariant culture.
                element.SetValue("{" + string.Join(", ", dictionary.Select(pair => (pair.Key + "=" + pair.Value)).ToArray()) + "}");
            }
            else if (fieldInfo.FieldType == typeof(Dictionary<string, string>))
            {
                var dictionary = (Dictionary<string, string>)fieldInfo.GetValue(varObject);
                element.SetValue("{" + string.Join(", ", dictionary.Select(pair => (pair.Key + "=" + pair.Value)).ToArray()) + "}");
            }
            else if (fieldInfo.FieldType == typeof(Dictionary<string, int>))
            {
                var dictionary = (Dictionary<string, int>)fieldInfo.GetValue(varObject);
                element.SetValue("{" + string.Join(", ", dictionary.Select(pair => (pair.Key + "=" + pair.Value.ToString("D", CultureInfo.InvariantCulture))).ToArray()) + "}");
            }
            else if (fieldInfo.FieldType == typeof(Dictionary<string, double>))
            {
                var dictionary = (Dictionary<string, double>)fieldInfo.GetValue(varObject);
                element.SetValue("{" + string.Join(", ", dictionary.Select(pair => (pair.Key + "=" + pair.Value.ToString("F", CultureInfo.InvariantCulture))).ToArray()) + "}");
            }
            else if (fieldInfo.FieldType == typeof(List<string>))
            {
                var list = (List<string>)fieldInfo.GetValue(varObject);
                element.SetValue("[" + string.Join(", ", list.Select(pair => pair).ToArray()) + "]");
            }
            else if (fieldInfo.FieldType == typeof(List<double?>))
            {
                var list = (List<double?>)fieldInfo.GetValue(varObject);
                // A null element in a nullable list prints as zero, e.g. [1.5, null] becomes
                // "[1.50, 0.00]".
                element.SetValue("[" + string.Join(", ", list.Select(pair => (pair.GetValueOrDefault().ToString("F", CultureInfo.InvariantCulture))).ToArray()) + "]");
            }
            else if (fieldInfo.FieldType == typeof(List<int?>))
            {
                var list = (List<int?>)fieldInfo.GetValue(varObject);
                element.SetValue("[" + string.Join(", ", list.Select(pair => pair.GetValueOrDefault().ToString("D", CultureInfo.InvariantCulture)).ToArray()) + "]");
            }
            else if (fieldInfo.FieldType == typeof(List<double>))
            {
                var list = (List<double>)fieldInfo.GetValue(varObject);
                element.SetValue("[" + string.Join(", ", list.Select(pair => pair.ToString("F", CultureInfo.InvariantCulture)).ToArray()) + "]");
            }
            // Field types not matched above keep the ToString text set before the null check.
            asMathVariable.Add(element);

            var entry = new XElement("entry");

            entry.Add(new XAttribute("key", outputVariableName));

            entry.Add(asMathVariable);

            variableMapElement.Add(entry);
        }
    }
}
