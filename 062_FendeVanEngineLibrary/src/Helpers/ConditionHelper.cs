/*
 * Tests equality conditions against an object's public properties. GetDictionaryFromCondition
 * turns text such as "Status = [x] And Type = [y]" into C# source for a dictionary initializer,
 * with property names as keys and "And"/"Or" as marker entries. ConditionIsFalse reads each named
 * property by reflection and compares it with its expected value as lower-case text, returning the
 * negation. With more than one entry it writes the comparisons as a C# expression and compiles and
 * runs it through Eval on every call; nothing is cached.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using FendeVan.Engine.Library.Helpers.Interface;
using Microsoft.CSharp;

namespace FendeVan.Engine.Library.Helpers
{
    public class ConditionHelper : IConditionHelper
    {
        #region IConditionHelper Members
        /// <summary>
        /// Keys are property names or the markers "And" and "Or"; values are the expected values.
        /// </summary>
        public bool ConditionIsFalse(Dictionary<string, object> condition, object objectToCompare)
        {
            if (condition.Count > 1)
            {
                // The expression gets no parentheses, so C# precedence applies: a Or b And c is
                // evaluated as a || (b && c).
                StringBuilder sb = new StringBuilder();

                // Terms are written in the dictionary's enumeration order, so entries must
                // alternate comparison, marker, comparison.
                foreach (KeyValuePair<string, object> item in condition)
                {
                    switch (item.Key)
                    {
                        case "And":
                            sb.Append(" && ");
                            break;
                        case "Or":
                            sb.Append(" || ");
                            break;
                        default:
                            // Both sides become lower-case verbatim literals, so the compiled code
                            // compares strings. A null property value or expected value throws
                            // NullReferenceException here.
                            sb.AppendFormat("{0} == {1}",
                                ToVerbatimLiteral(GetValueByReflection(item.Key, objectToCompare).ToString().ToLowerInvariant()), 
                                ToVerbatimLiteral(item.Value.ToString().ToLowerInvariant()));
                            break;
                    }
                }

                // Eval returns the boxed bool that the compiled EvalCode method produces.
                var result = (bool)Eval(sb.ToString());
                return !result;
            }
            else
            {
                // A single entry is compared directly, with no compiling. An empty dictionary
                // makes First throw InvalidOperationException.
                var fieldWithValue = condition.First();
                var result = GetValueByReflection(fieldWithValue.Key, objectToCompare).ToString().ToLowerInvariant() == fieldWithValue.Value.ToString().ToLowerInvariant();
                return !result;
            }
        }        

        private object GetValueByReflection(string parameterName, object obj)
        {
            var property = obj.GetType().GetProperty(parameterName.ToLowerInvariant(),
                BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);

            // An unknown property leaves property null, so this line throws
            // NullReferenceException.
            return property.GetValue(obj);
        }

        public string GetDictionaryFromCondition(string condition)
        {
            var dictionaryCondition = new List<KeyValuePair<string, string>>();
            int from = 0;
            int to = 0;

            // replace AND or OR with [And] or [Or]
            condition = Regex.Replace(condition, @"\bAnd\b", "[And]");
            // \b keeps words such as "Brand" or "Orange" intact; only the three spellings listed
            // are turned into markers.
            condition = Regex.Replace(condition, @"\bAND\b", "[And]");
            condition = Regex.Replace(condition, @"\band\b", "[And]");
            condition = Regex.Replace(condition, @"\bOr\b", "[Or]");
            condition = Regex.Replace(condition, @"\bOR\b", "[Or]");
            condition = Regex.Replace(condition, @"\bor\b", "[Or]");

            int start = 0;
            for (int i = 0; i < condition.Length; i++)
            {
                if (condition.Substring(i, 1) == "[")
                {
                    from = i;
                }
                else if (condition.Substring(i, 1) == "]")
                {
                    to = i;
                }

                // A pair is complete once a "]" follows its "["; for example, "Status = [Active]"
                // gives the value Active.
                if (to > from)
                {
                    var propertyValue = condition.Substring(from + 1, to - from - 1);
                    string propertyName = null;

                    if (propertyValue != "And" && propertyValue != "Or")
                    {
                        // Takes the text from start up to three characters before "[", which
                        // assumes a name, a space, a one-character operator and a space: in
                        // "Status = [Active]" that leaves "Status".
                        propertyName = condition.Substring(start, from - start - 3);
                    }
                    
                    // shift right beginning
                    start = (to + 1);
                    // Entries are kept in order; repeated values or operators are allowed.
                    dictionaryCondition.Add(new KeyValuePair<string, string>(propertyValue, propertyName));
                    // Resetting both positions makes the next "[" begin a fresh pair.
                    from = 0;
                    to = 0;
                }
            }

            var operation = new StringBuilder();
            operation.Append("new Dictionary<string, object> {");
            int counter = 0;
            foreach (var item in dictionaryCondition)
            {
                if (counter != 0)
                {
                    operation.Append(",");
                }

                operation.Append("{");
                if (item.Key == "Or" || item.Key == "And")
                {
                    operation.AppendFormat("\"{0}\",{1}", item.Key, "null");
                }
                else
                {
                    // The bracketed text is emitted unquoted as C# source, so [Active] becomes the
                    // identifier Active, while ["Active"] gives a string literal.
                    operation.AppendFormat("\"{0}\",{1}", item.Value.Trim(), item.Key);
                }

                operation.Append("}");
                counter++;
            }

            operation.Append("};");

            return operation.ToString();
        }

        #region private methods
        private static string ToVerbatimLiteral(string value)
        {
            // Doubling inner quotes keeps the value inside the literal: a"b becomes @"a""b".
            return "@\"" + value.Replace("\"", "\"\"") + "\"";
        }

        private object Eval(string sCSCode)
        {
            const string classArgument = "CSCodeEvaler{ \n";
            var csc = new CSharpCodeProvider();
            var codeCompiler = csc.CreateCompiler();

            CompilerParameters parms = new CompilerParameters();
            parms.ReferencedAssemblies.Add("system.dll");
            parms.ReferencedAssemblies.Add("system.xml.dll");
            parms.ReferencedAssemblies.Add("system.data.dll");
            parms.ReferencedAssemblies.Add("system.windows.forms.dll");
            parms.ReferencedAssemblies.Add("system.drawing.dll");
            parms.CompilerOptions = "/t:library";
            parms.GenerateInMemory = true;

            var strBuild = new StringBuilder("");
            strBuild.Append("using System;\n");
            strBuild.Append("using System.Xml;\n");
            strBuild.Append("using System.Data;\n");
            strBuild.Append("using System.Data.SqlClient;\n");
            strBuild.Append("using System.Windows.Forms;\n");
            strBuild.Append("using System.Drawing;\n");
            // classArgument carries the opening brace, so it opens both the namespace and the
            // class, and the type is created below as CSCodeEvaler.CSCodeEvaler.
            strBuild.Append(string.Format("namespace {0}", classArgument));
            strBuild.Append(string.Format("public class {0}", classArgument));
            strBuild.Append("public object EvalCode(){\n");
            strBuild.Append("return " + sCSCode + "; \n");
            strBuild.Append("} \n");
            strBuild.Append("} \n");
            strBuild.Append("}\n");

            // Each call compiles and loads another in-memory assembly.
            CompilerResults results = codeCompiler.CompileAssemblyFromSource(parms, strBuild.ToString());

            // Errors also lists warnings, so any diagnostic at all throws.
            if (results.Errors.Count > 0)
            {
                throw new Exception("Code return error");
            }

            Assembly objAssembly = results.CompiledAssembly;
            object objInterface = objAssembly.CreateInstance("CSCodeEvaler.CSCodeEvaler");
            Type objType = objInterface.GetType();
            MethodInfo objMI = objType.GetMethod("EvalCode");
            return objMI.Invoke(objInterface, null);
        }
        #endregion private methods
        #endregion

      
    }
}
