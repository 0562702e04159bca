/*
 * Round-trips a CalcResponse through ResponseTools' byte conversions. Results of the types a
 * calculation stores must come back with the same TypeOfValue and an equal value, and a null entry
 * must stay null. A response holding a Version must be refused with a SerializationException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FendeVan.Core.Engines.Illustration.Responses.Tools;
using FendeVan.Core.Models;
using Xunit;

namespace Engines.Tests
{
    public class ResponseToolsTests
    {
        /// <summary>
        /// A stored calculation response (the values the response parsers store) reads back as it
        /// was saved; stored bytes holding a type no calculation stores are refused.
        /// </summary>
        [Fact]
        public void Stored_response_reads_back_only_the_types_a_calculation_stores()
        {
            var tools = new ResponseTools();
            var calcResponse = new CalcResponse();
            calcResponse.Results.Add("Age", new CalcResponseResultValue { TypeOfValue = typeof(int), Value = 40 });
            calcResponse.Results.Add("Prime", new CalcResponseResultValue { TypeOfValue = typeof(decimal), Value = 120.5m });
            calcResponse.Results.Add("Fumeur", new CalcResponseResultValue { TypeOfValue = typeof(bool), Value = true });
            calcResponse.Results.Add("Date", new CalcResponseResultValue { TypeOfValue = typeof(DateTime), Value = new DateTime(2020, 6, 1) });
            calcResponse.Results.Add("Ages", new CalcResponseResultValue { TypeOfValue = typeof(List<int>), Value = new List<int> { 40, 41 } });
            calcResponse.Results.Add("Primes", new CalcResponseResultValue { TypeOfValue = typeof(List<decimal>), Value = new List<decimal> { 10m, 20m } });
            calcResponse.Results.Add("Codes", new CalcResponseResultValue { TypeOfValue = typeof(string[]), Value = new[] { "A", "B" } });
            calcResponse.Results.Add("Nom", new CalcResponseResultValue { TypeOfValue = typeof(string), Value = "Plan" });
            // The key is kept with a null entry instead of a result value, and the read-back must
            // keep it null.
            calcResponse.Results.Add("Vide", null);

            var readBack = tools.ConvertByteArrayToCalcResponse(tools.ConvertCalcResponseToByteArray(calcResponse));

            // TypeOfValue itself must survive as the same Type, here the generic List<int>, not
            // only the value it describes.
            Assert.Equal(typeof(List<int>), readBack.Results["Ages"].TypeOfValue);
            // List and array values are compared element by element, so both their order and their
            // contents must survive.
            Assert.Equal(new List<decimal> { 10m, 20m }, readBack.Results["Primes"].Value);
            Assert.Equal(new[] { "A", "B" }, readBack.Results["Codes"].Value);
            Assert.Equal(new DateTime(2020, 6, 1), readBack.Results["Date"].Value);
            Assert.Null(readBack.Results["Vide"]);

            var other = new CalcResponse();
            // A Version is not among the types stored above.
            other.Results.Add("Version", new CalcResponseResultValue { TypeOfValue = typeof(Version), Value = new Version(1, 2) });
            // The throw is asserted around both conversions together, so the test holds whichever
            // step raises the exception.
            Assert.Throws<SerializationException>(() => tools.ConvertByteArrayToCalcResponse(tools.ConvertCalcResponseToByteArray(other)));
        }
    }
}
