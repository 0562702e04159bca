/*
 * Runs each calculation request in a compare command, then, if none failed, compares their outputs
 * column by column. Each request goes through either the benchmark-tool helper or the plain
 * calculation helper, depending on its own flag. Per-column tolerances are read from the XML of
 * the first benchmark request and passed to validation with the command-wide precision. The
 * validation result is copied onto the response.
 */
using FendeVan.Core.Workflows.Tools.Commands.Helpers;
using FendeVan.Engine.Library;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using FendeVan.Core.Workflows.Tools.Common;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace FendeVan.Core.Workflows.Tools.Commands
{
    [Bind]
    public class ExecuteCompareCalcCommandHandler : IAsyncRequestHandler<ExecuteCompareCalcCommand, ExecuteCompareCalcCommandResponse>
    {
        private readonly IExecuteCalcRequestHelper _executeCalcRequestHelper;
        private readonly IExecuteCalcBenchmarkToolRequestHelper _executeBenchmarkToolConversionHelper;
        private readonly ICalcToolCompareValidationHelper _calcToolCompareValidationHelper;

        public ExecuteCompareCalcCommandHandler(
            IFendeVanKernel fendeVanKernel,
            ICalcToolCompareValidationHelper calcToolCompareValidationHelper)
        {
            // Two helpers come from the kernel, while the validation helper is
            // constructor-injected.
            _executeCalcRequestHelper = fendeVanKernel.Get<IExecuteCalcRequestHelper>();
            _executeBenchmarkToolConversionHelper = fendeVanKernel.Get<IExecuteCalcBenchmarkToolRequestHelper>();
            _calcToolCompareValidationHelper = calcToolCompareValidationHelper;
        }

        public async Task<ExecuteCompareCalcCommandResponse> HandleAsync(ExecuteCompareCalcCommand command)
        {
            // The list and dictionary are created up front, so an early return on error still
            // gives callers non-null collections; ValuesMatch then stays false.
            var commandResponse = new ExecuteCompareCalcCommandResponse()
            {
                ProcessIllustrationResponseList = new List<ProcessIllustrationResponse>(),
                NamesOfColumnsWithDifferentLengths = new Dictionary<string, string>()
            };

            foreach (var calcRequest in command.CalcRequests)
            {
                // Requests run one after another, in list order, so responses line up with
                // CalcRequests by index.
                var response = calcRequest.UseBenchmarkToolInput ? await _executeBenchmarkToolConversionHelper.Execute(calcRequest) : await _executeCalcRequestHelper.Execute(calcRequest);

                commandResponse.ProcessIllustrationResponseList.Add(response);
                // The response's Description is written back onto the request, so validation sees
                // it.
                calcRequest.Description = response.Description;
            }

            // If any run reports StatusCode.Error, comparison is skipped and only the raw
            // responses are returned.
            if (commandResponse.ProcessIllustrationResponseList.Any(x => x.ProcessStatusCode == StatusCode.Error))
            {
                return commandResponse;
            }

            // Null here means no per-column tolerances, so validation gets only ComparePrecision.
            var columnPrecisionDictionary = ParseColumnPrecision(command);

            CompareValidationInformation compareValidationInformation = await _calcToolCompareValidationHelper.ValidateAsync(command.CalcRequests, columnPrecisionDictionary, command.ComparePrecision);

            commandResponse.ValuesMatch = compareValidationInformation.ValuesMatch;
            // ErrorValues and MismatchedValues are both set from the same MismatchedValues list.
            commandResponse.ErrorValues = compareValidationInformation.MismatchedValues;
            commandResponse.ComparePrecision = command.ComparePrecision;
            commandResponse.NbOfColumnsThatMismatch = compareValidationInformation.NumberOfArraysInError;
            commandResponse.NamesOfColumnsWithDifferentLengths = compareValidationInformation.NamesOfColumnsWithDifferentLengths;
            commandResponse.AtLeastOneColumnSameSize = compareValidationInformation.AtLeastOneColumnSameSize;
            commandResponse.MismatchedValues = compareValidationInformation.MismatchedValues;

            return commandResponse;
        }

        private Dictionary<string, decimal> ParseColumnPrecision(ExecuteCompareCalcCommand command)
        {
            // With no benchmark-tool request there is no XML to read tolerances from.
            if (command.CalcRequests.All(c => c.UseBenchmarkToolInput == false))
            {
                return null;
            }

            // Only the first benchmark request's XML is consulted; later benchmark requests are
            // ignored.
            var xRequest = command.CalcRequests.First(c => c.UseBenchmarkToolInput).IllustrationServerRequest.Request;
            if (xRequest?.Root == null)
            {
                return null;
            }

            var columnPrecisionDictionary = new Dictionary<string, decimal>();

            // Only AsMathVariable elements accepted by hasAttrib("Tolerance") contribute an entry.
            var asMathVariableElements = xRequest.Root.Descendants("AsMathVariable")
                .Where(e => e.hasAttrib("Tolerance")).ToList();

            foreach (var element in asMathVariableElements)
            {
                // Convert.ToDecimal parses with the current culture and throws on text that is not
                // a number.
                var precision = Convert.ToDecimal(element.Attribute("Tolerance").Value);
                // The key is the text of the element's first descendant. For example,
                // Tolerance="0.01" with a first child holding "CashValue" gives CashValue → 0.01.
                // An element with no descendants makes First throw.
                var parameterKey = element.Descendants().First().Value;
                // Dictionary.Add throws if two elements yield the same key.
                columnPrecisionDictionary.Add(parameterKey, precision);
            }

            return columnPrecisionDictionary;
        }
    }
}
