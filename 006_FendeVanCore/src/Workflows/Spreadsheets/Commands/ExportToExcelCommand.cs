/*
 * Builds an Excel workbook of one policy's calculated illustration values on request. HandleAsync
 * loads the policy with its portfolio and resolves optional product-specific helpers from the
 * kernel. It lets a scenario helper replace the requested scenario, and it stops early when an
 * authorization helper rejects the current agent. GetResults picks the calculation keys that fit
 * the agent's permissions, and GetValues fetches their values; BuildExportTab writes those values
 * one column per key, and BuildSummaryTab then adds an optional details tab. Any exception is
 * logged and becomes an error message on the response instead of a document.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Web.Configuration;
using FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Spreadsheets.Common;
using FendeVan.Core.Workflows.Spreadsheets.Helpers;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Agents.Common;
using log4net;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ShortBus;
using Ninject;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Spreadsheets.Commands
{
    /// <summary>
    /// Request for an Excel export of one policy. A blank CalcResponseKey or IllustrationLevel
    /// falls back to a default in GetValues, and the scenario helper may overwrite Scenario before
    /// any keys are chosen.
    /// </summary>
    public class ExportToExcelCommand : IAsyncRequest<ExportToExcelCommandResponse>
    {
        public int PolicyId { get; set; }
        public List<string> Headers { get; set; }
        public List<ExcelSection> Sections { get; set; }
        public string CalcResponseKey { get; set; }
        public string IllustrationLevel { get; set; }
        public string Scenario { get; set; }
    }

    [Bind(typeof(IAsyncRequestHandler<ExportToExcelCommand, ExportToExcelCommandResponse>))]
    public class ExportToExcelCommandHandler
        : IAsyncRequestHandler<ExportToExcelCommand, ExportToExcelCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IBaseDataProvider _baseDataProvider;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly ISpreadsheetMapperHelper _spreadsheetMapperHelper;
        private readonly IResourceTool _resourceTool;
        private readonly ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public ExportToExcelCommandHandler(IFendeVanDbContextFactory dbContextFactory,
                                        IFendeVanKernel fendeVanKernel,
                                        IBaseDataProvider baseDataProvider,
                                        ICurrentInformationService currentInformationService,
                                        IResourceTool resourceTool)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
            _baseDataProvider = baseDataProvider;
            _currentInformationService = currentInformationService;
            // Resolved from the kernel here rather than taken as a constructor argument; this one
            // instance builds every column header.
            _spreadsheetMapperHelper = fendeVanKernel.Get<ISpreadsheetMapperHelper>();
            _resourceTool = resourceTool;
        }

        [Logging]
        public virtual async Task<ExportToExcelCommandResponse> HandleAsync(ExportToExcelCommand command)
        {
            // Created up front so that the early return for an unauthorized agent and the catch
            // block both hand back this same object; on those paths ExcelDocument stays null.
            ExportToExcelCommandResponse commandResponse = new ExportToExcelCommandResponse();

            try
            {
                var dbContext = _dbContextFactory.Get(SchemaName.Dbo);
                var policyEntity = await dbContext.Policies.Where(p => p.PolicyId == command.PolicyId).Include(p => p.Portfolio).FirstOrDefaultAsync();

                // Both helpers are looked up by the policy's product group and product code and
                // may be null. A null authorization helper means no check is made, and a null
                // format helper leaves the cells unformatted.
                var exportToExcelAuthHelper = _fendeVanKernel.TryGet<IExportToExcelAuthorizeHelper>((int)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);

                var cellsFormatHelper = _fendeVanKernel.TryGet<ICellsFormatHelper>((int)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);

                var agent = await _currentInformationService.GetCurrentAgent();

                // Runs before GetResults, so the scenario it returns, not the one sent in the
                // request, selects the calculation keys.
                var exportToExcelScenarioHelper = _fendeVanKernel.TryGet<IExportToExcelScenarioHelper>();

                if (exportToExcelScenarioHelper != null)
                {
                    command.Scenario = await exportToExcelScenarioHelper.GetScenario();
                }

                // An agent the helper rejects gets an empty response, with neither a document nor
                // an error message.
                if (exportToExcelAuthHelper != null && !exportToExcelAuthHelper.IsAuthorized(agent.AgentId))
                {
                    return commandResponse;
                }

                var calcValues = await GetResults(policyEntity, agent, command);


                // The bytes are taken inside the using block while the package is still open. The
                // product values tab is added first, so it becomes the first sheet.
                using (var excelPkg = new ExcelPackage())
                {
                    this.BuildExportTab(excelPkg, cellsFormatHelper, calcValues);
                    await this.BuildSummaryTab(excelPkg, command);
                    commandResponse.ExcelDocument = excelPkg.GetAsByteArray();

                    return commandResponse;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, from the policy query to saving the workbook, ends here. The caller
                // sees only an ErrorCreatingDocument message in the ExportToExcel area, and the
                // details go to the log.
                _log.Error("Error generating the Excel Document. See inner exception for details.", ex);
                commandResponse.Messages.Add(new Message(MessageArea.ExportToExcel.ToString(), MessageSeverity.Error,
                    MessageCode.ErrorCreatingDocument.ToString()));
                return commandResponse;
            }
        }

        /// <summary>
        /// Writes one column per data item, in list order. Row 1 holds the header and rows 2 onward
        /// hold the item's values, so an item with three values fills rows 2 to 4 of its column.
        /// </summary>
        private void BuildExportTab(ExcelPackage excelPkg, ICellsFormatHelper cellsFormatHelper, IList<DataItem> calcValues)
        {
            var newWorksheet = excelPkg.Workbook.Worksheets.Add(_resourceTool.GetString("SpreadsheetTab_ProductValues"));

            var spreadsheetColumnsHelper = _fendeVanKernel.TryGet<ISpreadsheetColumnsHelper>();

            // Runs before any column is written, so whatever it changes in calcValues is what ends
            // up in the sheet.
            spreadsheetColumnsHelper?.FillNotFullColumns(calcValues);

            var col = 1;
            foreach (var value in calcValues)
            {
                // A string[] value gives string. Any other value must be a generic type with
                // exactly one type argument, so List<decimal> gives decimal, and Single throws for
                // any other shape.
                var valuesType = value.TypeOfValue == typeof(string[])
                    ? typeof(string)
                    : value.TypeOfValue.GetGenericArguments().Single();

                // The mapper helper yields a resource key. When the resource tool finds text for
                // that key, the text is used as a format string and filled with the item's header
                // information; otherwise the raw key itself becomes the header.
                var resourceKey = _resourceTool.GetString(_spreadsheetMapperHelper.GetResourceKeyFromDataItem(value));

                newWorksheet.Cells[1, col].Value = resourceKey != null
                    ? string.Format(resourceKey, _spreadsheetMapperHelper.GetHeaderInformationFromDataItem(value))
                    : _spreadsheetMapperHelper.GetResourceKeyFromDataItem(value);

                newWorksheet.Cells[1, col].Style.Font.Bold = true;
                newWorksheet.Cells[1, col].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                var row = 2;
                // Each Value is cast to IList, so it must be a list or array. Elements are cast to
                // int or decimal when the element type is one of those, and to string otherwise,
                // so elements of any other type make the cast throw.
                foreach (var valueRow in (IList)value.Value)
                {
                    if (valuesType == typeof(int))
                    {
                        newWorksheet.Cells[row, col].Value = (int)valueRow;
                    }
                    else if (valuesType == typeof(decimal))
                    {
                        newWorksheet.Cells[row, col].Value = (decimal)valueRow;
                    }
                    else
                    {
                        newWorksheet.Cells[row, col].Value = (string)valueRow;
                    }
                    row++;
                }

                // The range covers only this column and carries the value type and the percentage
                // flag, so the helper can choose a format per column.
                if (cellsFormatHelper != null)
                {
                    ExcelRangeInformation excelRangeInformation = new ExcelRangeInformation()
                    {
                        HeaderKey = value.HeaderKey,
                        RangeType = valuesType,
                        FromRow = 2,
                        FromCol = col,
                        ToRow = row,
                        ToCol = col,
                        HasPercentageFormat = value.IsPercentage

                    };

                    // Passed by ref, so the helper may replace the worksheet reference held by
                    // this method.
                    cellsFormatHelper.ApplyFormat(ref newWorksheet, excelRangeInformation);
                }

                col++;
            }
        }

        /// <summary>
        /// Adds the details tab only when a summary component helper is bound. The sections come
        /// from that helper for the policy, and ExcelSummary draws them onto the new sheet.
        /// </summary>
        private async Task BuildSummaryTab(ExcelPackage excelPkgs, ExportToExcelCommand command)
        {
            var excelSummaryComponent = _fendeVanKernel.TryGet<IExcelSummaryComponentHelper>();

            if (excelSummaryComponent == null)
            {
                return;
            }

            var excelSummarySectionsFromCustomComponents = await excelSummaryComponent.GetSections(command.PolicyId);

            var newWorksheet = excelPkgs.Workbook.Worksheets.Add(_resourceTool.GetString("SpreadsheetTab_IllustrationDetails"));

            ExcelSummary excelSummary = new ExcelSummary
            {
                Worksheet = newWorksheet,
                Sections = excelSummarySectionsFromCustomComponents
            };

            // Column A is made bold for the whole sheet before the summary is drawn.
            newWorksheet.Cells["A:A"].Style.Font.Bold = true;

            excelSummary.DrawSummary();
        }

        /// <summary>
        /// Returns an empty list when the product has no calc keys provider; otherwise the set of
        /// keys depends on the agent, as traced below.
        /// </summary>
        private async Task<List<DataItem>> GetResults(Policy policyEntity, AgentInformation agent, ExportToExcelCommand command)
        {
            List<DataItem> calcValues = new List<DataItem>();

            var calcKeysProvider = _fendeVanKernel.TryGet<ICalcKeysProvider>((int)policyEntity.PolicyProductGroupCode,
                    policyEntity.PolicyProductCode);

            if (calcKeysProvider != null)
            {
                List<DataItemHeader> calcKeys;
                // With no current agent, only the ordered key list is used and commission keys are
                // never added.
                if (agent == null)
                {
                    calcKeys =
                        await
                            calcKeysProvider.GetOrderedListOfCalcKeys(policyEntity, command.Scenario, isExportingToExcel: true);

                    return await this.GetValues(policyEntity, calcKeys, command);
                }

                // An agent with the named home office permission, or one with the calculation
                // tool's system agent code, gets all ordered keys with the commission keys
                // appended. Any other agent gets the ordered list only.
                bool agentHasHOPermission = agent.AgentHasPermission("HO (Home Office)") || agent.Code == SystemUsers.CalcToolAgentCode;

                if (agentHasHOPermission)
                {
                    calcKeys = await calcKeysProvider.GetAllOrderedListOfCalcKeys(policyEntity, command.Scenario, isExportingToExcel: true);
                }
                else
                {
                    calcKeys =
                    await
                        calcKeysProvider.GetOrderedListOfCalcKeys(policyEntity, command.Scenario, isExportingToExcel: true);
                }

                if (agentHasHOPermission)
                {
                    var commissionKeys = await calcKeysProvider.GetCommissionsListOfCalcKeys(policyEntity);

                    // Commission keys are appended after the regular keys, so their columns are
                    // the last ones in the export tab.
                    if (commissionKeys.Any())
                    {
                        calcKeys.AddRange(commissionKeys);
                    }
                }

                calcValues = await this.GetValues(policyEntity, calcKeys, command);
            }

            return calcValues;
        }

        /// <summary>
        /// A blank or whitespace CalcResponseKey falls back to "IllustrationResult", and a blank
        /// IllustrationLevel falls back to AllScenariosFull, so a request that sets neither reads
        /// the full all-scenarios result.
        /// </summary>
        private async Task<List<DataItem>> GetValues(Policy policyEntity, List<DataItemHeader> calcKeys,
            ExportToExcelCommand command)
        {
            return await _baseDataProvider.GetAllValuesAsync(policyEntity.PolicyId,
                calcKeys,
                !string.IsNullOrWhiteSpace(command.CalcResponseKey) ? command.CalcResponseKey : "IllustrationResult",
                !string.IsNullOrWhiteSpace(command.IllustrationLevel)
                    ? command.IllustrationLevel
                    : IllustrationLevel.AllScenariosFull);
        }
    }
}
