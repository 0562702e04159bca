/*
 * Turns a list of XML result elements into named, typed entries in calcResponse.Results. Each
 * element must have a VariableName child and may have a Value child. Parse reads each value and
 * tries the ValueIs* converters in a fixed order: int, decimal, boolean, then en-US date. The
 * first converter that succeeds decides the stored type. A value that matches none of them, or a
 * missing Value element, is stored as null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Illustration.Responses.Tools
{
    public class ParseV8Response : IResponseParser
    {
        public void Parse(List<XElement> responseElements, CalcResponse calcResponse)
        {
            // A null or empty list returns at once and leaves calcResponse untouched.
            if (responseElements == null || !responseElements.Any())
                return;

            foreach (var element in responseElements)
            {
                // Child names are matched as plain XNames with no namespace, and only the first
                // match is used. An element with no VariableName is skipped entirely.
                var nameElement = element.Elements().FirstOrDefault(e => e.Name == "VariableName");
                var valueElement = element.Elements().FirstOrDefault(e => e.Name == "Value");
                if (nameElement == null)
                    continue;

                if (valueElement == null)
                {
                    calcResponse.Results.Add(nameElement.Value, null);
                }
                else
                {
                    // The order of the chain decides the type. "5" stays an int. "5.5" fails int
                    // and becomes a decimal. "3000000000" overflows int and becomes a decimal.
                    // "true" becomes a bool. "03/04/2020" becomes a date. "abc" fails every check
                    // and is stored as null.
                    var responseValue = ValueIsInt(valueElement.Value) ?? ValueIsDecimal(valueElement.Value) 
                                        ?? ValueIsBoolean(valueElement.Value) ?? ValueIsDateTime(valueElement.Value);
                    
                    calcResponse.Results.Add(nameElement.Value, responseValue);
                }
            }
        }

        /// <summary>
        /// Returns false for blank text or a literal "null". It throws when an int or decimal
        /// target cannot parse with the current culture, and returns true for any other type.
        /// </summary>
        private bool IsValidValue(string currentValue, Type targetType)
        {
            if (string.IsNullOrWhiteSpace(currentValue) || currentValue.Trim() == "null")
                return false;

            if (targetType == typeof(Int32))
            {
                int resultValue;
                if (!int.TryParse(currentValue, out resultValue))
                    throw new Exception("Unexpected value conversion");
            }
            else if (targetType == typeof(Decimal))
            {
                Decimal resultValue;
                if (!Decimal.TryParse(currentValue, out resultValue))
                    throw new Exception("Unexpected value conversion");
            }

            return true;
        }

        private static CalcResponseResultValue ValueIsInt(string value)
        {
            var result = new CalcResponseResultValue();
            int intValue;
            // NumberStyles.Integer allows surrounding whitespace and a leading sign, so " -7 "
            // parses as -7.
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue))
            {
                result.TypeOfValue = typeof(int);
                result.Value = intValue;
                return result;
            }
            else return null;
        }

        /// <summary>
        /// Unlike the int check, no whitespace or exponent is allowed here, so "1E5" and " 2.5"
        /// fail.
        /// </summary>
        private static CalcResponseResultValue ValueIsDecimal(string value)
        {
            decimal decimalValue;
            var result = new CalcResponseResultValue();
            // A leading sign is allowed but no thousands separator, so "1,500.5" fails here and
            // falls through to the bool and date checks.
            if (Decimal.TryParse(value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out decimalValue))
            {
                result.TypeOfValue = typeof(decimal);
                result.Value = decimalValue;
                return result;
            }
            else return null;
        }

        private static CalcResponseResultValue ValueIsBoolean(string value)
        {
            bool booleanValue;
            var result = new CalcResponseResultValue();
            // Boolean.TryParse ignores case, so "False" is accepted. "1" and "0" never reach this
            // check because the int check takes them first.
            if (Boolean.TryParse(value, out booleanValue))
            {
                result.TypeOfValue = typeof(bool);
                result.Value = booleanValue;
                return result;
            }
            else return null;
        }

        private static CalcResponseResultValue ValueIsDateTime(string value)
        {
            DateTime dateTimeValue;
            var result = new CalcResponseResultValue();
            // The length guard keeps short strings such as "1/2" from becoming dates. With en-US
            // month/day order, "03/04/2020" is read as March 4.
            if (value.Length >= 8 && DateTime.TryParse(value, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out dateTimeValue))
            {
                result.TypeOfValue = typeof(DateTime);
                result.Value = dateTimeValue;
                return result;
            }
            else return null;
        }

        private static bool ValueIsArray(string value)
        {
            var result = new CalcResponseResultValue();
            // Only checks that both brackets appear somewhere in the string, in either order, so
            // "]x[" also returns true.
            return value.Contains("[") && value.Contains("]");
        }
    }
}
