/*
 * Converts calculation variables into typed entries of calcResponse.Results, keyed by variable
 * name. Each variable arrives as an XML element holding a VariableName and a Value child. Parse
 * classifies each value text by trying, in order, int, decimal, bool, DateTime and bracketed list,
 * and keeps the raw string when none fits. The private predicates do trial parses, and the
 * branches repeat each parse with the same culture and styles, so the second parse succeeds. Any
 * exception is logged and swallowed; it stops the loop, but entries already added stay in Results.
 */
using FendeVan.Core.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.Responses.Tools
{
    public class ParseMathValues : IResponseParser
    {

        private readonly Common.Logging.ILog log = Common.Logging.LogManager.GetCurrentClassLogger();

        public void Parse(List<XElement> mathVariableElements, CalcResponse calcResponse)
        {
            try
            {
                // Null or empty input leaves Results untouched.
                if (mathVariableElements == null || !mathVariableElements.Any())
                    return;

                foreach (var mathVariableElement in mathVariableElements)
                {
                    // Only direct children are searched, and only the first VariableName and the
                    // first Value are used.
                    var variableName =
                        mathVariableElement.Elements().FirstOrDefault(e => e.Name == "VariableName");

                    var variableValue =
                       mathVariableElement.Elements().FirstOrDefault(e => e.Name == "Value");

                    if (variableName == null)
                        continue;

                    // A missing Value element still records the name, with a null result instead
                    // of a CalcResponseResultValue.
                    if (variableValue == null)
                    {
                        calcResponse.Results.Add(variableName.Value, null);
                        continue;
                    }

                    // Order matters. "42" passes the int test and is stored as int. "42.5", "1e3"
                    // (stored as 1000) and "9999999999" (too large for int) become decimal. "true"
                    // reaches the bool test only after both numeric tests fail.
                    if (ValueIsInt(variableValue.Value))
                    {
                        calcResponse.Results.Add(
                            variableName.Value,
                            new CalcResponseResultValue
                            {
                                TypeOfValue = typeof(int),
                                Value = int.Parse(variableValue.Value, CultureInfo.InvariantCulture)
                            });
                    }else if (ValueIsDecimal(variableValue.Value))
                    {
                        calcResponse.Results.Add(
                            variableName.Value,
                            new CalcResponseResultValue
                            {
                                TypeOfValue = typeof(decimal),
                                Value = decimal.Parse(variableValue.Value, NumberStyles.Float, CultureInfo.InvariantCulture)
                            });
                    }else if (ValueIsBoolean(variableValue.Value))
                    {
                        calcResponse.Results.Add(
                            variableName.Value,
                            new CalcResponseResultValue
                            {
                                TypeOfValue = typeof(bool),
                                Value = bool.Parse(variableValue.Value)
                            });
                    }else if (ValueIsDateTime(variableValue.Value))
                    {
                        // The en-US culture reads numeric dates month first.
                        DateTime dateTime;
                        DateTime.TryParse(variableValue.Value, CultureInfo.CreateSpecificCulture("en-US"),
                                          DateTimeStyles.None, out dateTime);
                        calcResponse.Results.Add(
                            variableName.Value,
                            new CalcResponseResultValue
                            {
                                TypeOfValue = typeof (DateTime),
                                Value = dateTime
                            });
                    }else if (ValueIsArray(variableValue.Value))
                    {
                        // Every bracket is removed, not only the outer pair, so "[[1,2],[3]]"
                        // flattens to "1,2,3" and is stored as a flat List<int>. A value that is
                        // blank after stripping, such as "[]", adds no entry for the variable at
                        // all.
                        var arrayValue = variableValue.Value.Replace("[", "").Replace("]", "");

                        if (!string.IsNullOrWhiteSpace(arrayValue))
                        {
                            var arrayValues = arrayValue.Split(new[] {','});

                            // The pieces form an int list only if every piece parses as an int.
                            // They form a decimal list only if every piece parses as a float. One
                            // non-numeric piece, as in "[1, null]", keeps all pieces as a
                            // string[], unconverted and with their spaces.
                            if (ArrayIsIntArray(arrayValues))
                            {
                                var values =
                                    arrayValues.Where(c => IsValidValue(c, typeof (int))).Select(
                                        currentValue => int.Parse(currentValue, CultureInfo.InvariantCulture)).ToList();

                                calcResponse.Results.Add(variableName.Value, new CalcResponseResultValue
                                {
                                    TypeOfValue = values.GetType(),
                                    Value = values
                                });
                            }else if (ArrayIsDecimalArray(arrayValues))
                            {
                                var values =
                                    arrayValues.Where(c => IsValidValue(c, typeof (decimal))).Select(
                                        currentValue =>
                                        decimal.Parse(currentValue, NumberStyles.Float, CultureInfo.InvariantCulture)).ToList();

                                calcResponse.Results.Add(variableName.Value, new CalcResponseResultValue
                                {
                                    TypeOfValue = values.GetType(),
                                    Value = values
                                });
                            }else
                            {
                                calcResponse.Results.Add(variableName.Value, new CalcResponseResultValue
                                {
                                    TypeOfValue = arrayValues.GetType(),
                                    Value = arrayValues
                                });
                            }
                        }
                        
                    }
                        
                    else
                    {
                        // Anything else is stored as the raw string, for example "1,000" or a date
                        // text shorter than eight characters.
                        calcResponse.Results.Add(variableName.Value, new CalcResponseResultValue
                        {
                            TypeOfValue = variableValue.Value.GetType(),
                            Value = variableValue.Value
                        });
                    }
                }
            }
            catch (Exception exception)
            {
                log.Error("Error parsing V10 response.", exception);
            }
        }

        /// <summary>
        /// Filters list pieces. Blank pieces and "null" are dropped by returning false. A piece
        /// that does not parse as the target type throws, which ends Parse through its catch. Every
        /// other piece is kept.
        /// </summary>
        private bool IsValidValue(string currentValue, Type targetType)
        {
            if(string.IsNullOrWhiteSpace(currentValue))
                return false;

            if (currentValue.Trim() == "null")
                return false;

            if (targetType == typeof(int))
            {
                int outInt;
                if(!int.TryParse(currentValue, out outInt))
                    throw new Exception("Unexpected value conversion");
                
            }
            else if (targetType == typeof(decimal))
            {
                decimal outDec;
                if (!decimal.TryParse(currentValue, NumberStyles.Float, CultureInfo.InvariantCulture, out outDec))
                    throw new Exception("Unexpected value conversion");

            }

            return true;

        }

        /// <summary>
        /// NumberStyles.Integer allows surrounding whitespace and a leading sign, but no decimal
        /// point or thousands separator.
        /// </summary>
        private static bool ValueIsInt(string value)
        {
            int outInt;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out outInt);

        }

        /// <summary>
        /// Split pieces keep their spaces, which Integer style allows, so "1, 2" still counts as an
        /// int array.
        /// </summary>
        private static bool ArrayIsIntArray(string[] values)
        {
            int outValue;
            if (values.Any(value => !int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out outValue)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// NumberStyles.Float allows a decimal point, an exponent, a sign and whitespace, but no
        /// thousands separator.
        /// </summary>
        private static bool ValueIsDecimal(string value)
        {
            decimal outdec;
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out outdec);

        }

        private static bool ArrayIsDecimalArray(string[] values)
        {
            decimal outValue;
            if (values.Any(value => !decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out outValue)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// bool.TryParse accepts "true" and "false" in any letter case, ignoring surrounding
        /// whitespace; "1" and "yes" are not booleans.
        /// </summary>
        private static bool ValueIsBoolean(string value)
        {
            bool outBool;
            return bool.TryParse(value, out outBool);

        }

        /// <summary>
        /// The eight-character floor keeps short texts such as "1/2", which en-US date parsing
        /// could accept, out of the DateTime branch.
        /// </summary>
        private static bool ValueIsDateTime(string value)
        {
            DateTime outDateTime;
            return value.Length >= 8 && DateTime.TryParse(value, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out outDateTime);

        }

        /// <summary>
        /// Only requires both brackets somewhere in the text, in any order. So "a]b[" also counts,
        /// and it becomes the one-piece string[] {"ab"}.
        /// </summary>
        private static bool ValueIsArray(string value)
        {
            return value.Contains("[") && value.Contains("]");

        }


    }
}
