/*
 * Handles a spreadsheet query for one policy. HandleAsync loads the policy with its portfolio from
 * the dbo-schema context and returns an error message if none is found. Otherwise it gathers the
 * result columns through GetResults and GetValues, reads the illustration-years value, and copies
 * policy and portfolio details into the response. GetResults picks a calc-keys provider by product
 * group and product code, using the "QuickCompare" binding for compare queries. It chooses
 * filtered or full calc keys and appends commission keys for home-office or calc-tool agents. It
 * then fetches the values and, when a column header helper is bound, sets each item's header label
 * key.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Queries
{
   using Infrastructure.Interceptors;
   using Infrastructure.Types.Enums;
   using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
   using FendeVan.Core.Infrastructure.Interceptors;
   using FendeVan.Core.Workflows.Agents.Extensions;
   using FendeVan.Shared.Infrastructure.Ninject;
   using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
   using Models;
   using Models.DatabaseContexts;
   using Models.DatabaseContexts.Factory;
   using ShortBus;
   using System.Collections.Generic;
   using System.Data.Entity;
   using System.Linq;
   using System.Threading.Tasks;
   using DataItem = FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItem;

   [Bind(typeof(ConnectionStringAlternativeBindingDefinition<SpreadsheetQueryHandler>))]
   public class SpreadsheetQueryHandler : IAsyncRequestHandler<SpreadsheetQuery, SpreadsheetQueryResponse>
   {
      private readonly IFendeVanDbContextFactory _dbContextFactory;
      private readonly Core.Tools.Interfaces.IIllustrationResourceTool _illustrationResourceTool;
      private readonly IFendeVanKernel _fendeVanKernel;
      private readonly Engines.Illustration.Responses.DataProviders.IBaseDataProvider _baseDataProvider;

      public SpreadsheetQueryHandler(
         IFendeVanDbContextFactory dbContextFactory,
         Core.Tools.Interfaces.IIllustrationResourceTool illustrationResourceTool,
         IFendeVanKernel fendeVanKernel,
         Engines.Illustration.Responses.DataProviders.IBaseDataProvider baseDataProvider)
      {
         _dbContextFactory = dbContextFactory;
         _illustrationResourceTool = illustrationResourceTool;
         _fendeVanKernel = fendeVanKernel;
         _baseDataProvider = baseDataProvider;
      }

      [Logging]
      [Timing(Engines.UsageMetrics.Constants.UsageMetricType.GenerateSpreadsheet)]
      public virtual async Task<SpreadsheetQueryResponse> HandleAsync(SpreadsheetQuery query)
      {
         var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.DboSchemaName);

         var queryResponse = new SpreadsheetQueryResponse();

         // Include loads the portfolio in the same query, since the id, name, created date and
         // agent code read below all go through it.
         var policyEntity = await dbContext.Policies
                                           .Where(p => p.PolicyId == query.PolicyId)
                                           .Include(p => p.Portfolio)
                                           .FirstOrDefaultAsync();

         // A missing policy ends the query with only an error message; Results and the other
         // fields are left at their defaults.
         if (policyEntity == null)
         {
            queryResponse.Messages.Add(new Core.Models.Messages.Message("ErrorSpreadsheetQuery", Core.Models.Messages.MessageSeverity.Error, "NoPolicyEntityFound"));
            return queryResponse;
         }

         // Ownership is a plain comparison of the portfolio agent's code with the query's
         // AgentCode.
         queryResponse.IsCaseOwner = policyEntity.Portfolio.Agent.Code == query.AgentCode;
         var results = await GetResults(policyEntity, query);
         int? illustrationExpiry = null;

         // Resolved here without a binding name, so the illustration-years value never uses the
         // "QuickCompare" provider that GetResults picks for compare queries.
         var calcKeysProvider = _fendeVanKernel.TryGet<Engines.Illustration.Responses.CalcKeysProviders.ICalcKeysProvider>((int)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);
         if (calcKeysProvider != null)
         {
            // If no provider is bound for the product, this block is skipped and
            // illustrationExpiry stays null.
            var myIllusYearsHeader = calcKeysProvider.GetDataItemHeader("Display_IllusYears");
            (await _baseDataProvider.GetValueAsync(policyEntity.PolicyId, myIllusYearsHeader)).TryGetValue(out illustrationExpiry);
         }

         queryResponse.PortfolioId = policyEntity.Portfolio.PortfolioId;
         queryResponse.PolicyId = policyEntity.PolicyId;
         queryResponse.PolicyProductCode = policyEntity.PolicyProductCode;
         queryResponse.DateCreated = policyEntity.Portfolio.CreatedDate;
         // A blank or whitespace portfolio name falls back to the default case name.
         queryResponse.Description = string.IsNullOrWhiteSpace(policyEntity.Portfolio.Name) ? _illustrationResourceTool.GetDefaultCaseName() : policyEntity.Portfolio.Name;
         queryResponse.PaymentMode = policyEntity.PaymentMode;
         queryResponse.CalcResultsAreUpToDate = policyEntity.CalcResultsAreUpToDate;
         queryResponse.IllustrationExpiry = illustrationExpiry;
         queryResponse.Results = results;

         return queryResponse;
      }

      private async Task<List<DataItem>> GetResults(Policy policyEntity, SpreadsheetQuery query)
      {
         var datas = new List<DataItem>();

         // The third argument names the binding. If no provider is bound, datas stays empty and
         // the query returns no result columns.
         var calcKeysProvider = _fendeVanKernel.TryGet<Engines.Illustration.Responses.CalcKeysProviders.ICalcKeysProvider>((int)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode, query.IsCompare ? "QuickCompare" : null);

         if (calcKeysProvider != null)
         {
            // FilterColumn picks the filtered key list, asking for an empty scenario when there
            // are no keys; otherwise every ordered key is used.
            var calcKeys = query.FilterColumn
                          ? await calcKeysProvider.GetOrderedListOfCalcKeys(policyEntity, query.Scenario, emptyScenarioWhenNoCalcKeys: true)
                          : await calcKeysProvider.GetAllOrderedListOfCalcKeys(policyEntity, query.Scenario);

            // Looks up the agent by AgentId on a fresh context from the factory, not by the
            // AgentCode used for ownership.
            var agent = _dbContextFactory.Get(Core.Models.Constants.SchemaName.DboSchemaName).Agents.FirstOrDefault(a => a.AgentId == query.AgentId);
            if (agent != null)
            {
               // Commission keys are added only for agents with the home-office permission or for
               // the calc-tool system agent; an unknown AgentId adds none.
               if (agent.AgentHasPermission("HO (Home Office)") || agent.Code == Core.Models.Constants.SystemUsers.CalcToolAgentCode)
               {
                  var commissionCalcKeys = await calcKeysProvider.GetCommissionsListOfCalcKeys(policyEntity, true);
                  if (commissionCalcKeys.Any())
                  {
                     // Commission keys are appended after the ordered keys.
                     calcKeys.AddRange(commissionCalcKeys);
                  }
               }
            }

            datas = await GetValues(policyEntity, calcKeys, query);
         }

         // The header helper is optional; when it is not bound, items keep whatever HeaderLabelKey
         // the data provider gave them.
         var helper = _fendeVanKernel.TryGet<Helpers.ISpreadsheetColumnHeaderHelper>();
         if (helper != null)
         {
            foreach (var data in datas)
            {
               data.HeaderLabelKey = helper.GetColumnHeaderRessourceKey(data, policyEntity);
            }
         }

         return datas;
      }

      private async Task<List<DataItem>> GetValues(Policy policyEntity, List<FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader> calcKeys, SpreadsheetQuery query)
      {
         // When the query leaves them blank or whitespace, the response key defaults to
         // "IllustrationResult" and the level to AllScenariosFull.
         var allValues = await _baseDataProvider.GetAllValuesAsync(policyEntity.PolicyId, calcKeys, !string.IsNullOrWhiteSpace(query.CalcResponseKey) ? query.CalcResponseKey : "IllustrationResult",
                                                               !string.IsNullOrWhiteSpace(query.IllustrationLevel) ? query.IllustrationLevel : Models.Constants.IllustrationLevel.AllScenariosFull);
         return allValues;
      }
   }
}
