/*
 * Renders an object's public fields as text, one "name = value," line per field, sorted by ordinal
 * name so the output order does not depend on reflection order. Each value goes through
 * OutputValue, which quotes strings, prints int? and double? lists with their count, and recurses
 * into dictionaries, so a dictionary inside a dictionary prints as nested braces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using FendeVan.Engine.Library.Tools.Interface;

namespace FendeVan.Engine.Library.Tools
{
    public class ContextOutputTool : IContextOutputTool
    {
        /// <summary>
        /// Output context fields to string.
        /// </summary>
        public string OutputContext(Object ctx)
        {
            var sb = new StringBuilder();
            // GetFields with no flags returns public fields only, static ones included; properties
            // are not printed. A null ctx throws at GetType.
            foreach (var fieldInfo in ctx.GetType().GetFields().OrderBy(f => f.Name, StringComparer.Ordinal))
            {
                sb.AppendFormat("{0} = ", fieldInfo.Name);
                var fieldValue = fieldInfo.GetValue(ctx);
                OutputValue(sb, fieldValue);
                sb.AppendLine(",");
            }
            return sb.ToString();
        }

        private void OutputValue(StringBuilder sb, Object fieldValue)
        {
            // The checks run in order, so a null prints as null before any type test. List<int?>
            // and List<double?> are matched exactly: any other list, such as List<int>, falls to
            // ToString and prints its type name.
            if (fieldValue == null)
                sb.Append("null");
            else if (fieldValue is String)
                sb.AppendFormat("'{0}'", fieldValue);
            else if (fieldValue is List<int?>)
                OutputList(sb, "int", (IList)fieldValue);
            else if (fieldValue is List<double?>)
                OutputList(sb, "double", (IList)fieldValue);
            else if (fieldValue is IDictionary)
                OutputDictionary(sb, (IDictionary)fieldValue);
            else
                sb.Append(fieldValue.ToString());
        }
        
        private void OutputList(StringBuilder sb, String elementType, IList list)
        {
            // The doubled brace in the format escapes to a literal one. Example: a List<double?>
            // of 1.5, null, 2 prints as double[3]{1.5, , 2}, because appending a null adds
            // nothing; numbers use the current culture's format.
            sb.AppendFormat("{0}[{1}]{{", elementType, list.Count);
            for (var idx = 0; idx < list.Count; idx++)
            {
                sb.Append(list[idx]);
                if (idx < list.Count - 1)
                    sb.Append(", ");
            }
            sb.Append("}");
        }

        private void OutputDictionary(StringBuilder sb, IDictionary dict)
        {
            sb.Append("{");
            int idx = 0;
            // IDictionary has no positional index, so a counter decides where separators go.
            // Example: {a=1, b="x"} prints as {a=1, b='x'}, with strings quoted by OutputValue.
            foreach (var key in dict.Keys)
            {
                sb.AppendFormat("{0}=", key);
                OutputValue(sb, dict[key]);
                if (idx < dict.Count - 1)
                    sb.Append(", ");
                idx++;
            }
            sb.Append("}");
        }
    }
}
