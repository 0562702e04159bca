/*
 * Carries calculation results in a dictionary keyed by name, where each value pairs an object with
 * its declared Type; both classes are marked serializable.
 */
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Models
{
    [Serializable]
    public class CalcResponse
    {
        /// <summary>
        /// Only code in this assembly can replace the dictionary, so other callers add to the one
        /// that the constructor creates.
        /// </summary>
        public Dictionary<string, CalcResponseResultValue> Results { get; internal set; }

        public CalcResponse()
        {
            Results = new Dictionary<string, CalcResponseResultValue>();
        }
    }

    [Serializable]
    public class CalcResponseResultValue
    {
        public Type TypeOfValue { get; set; }

        public object Value { get; set; }
    }

}
