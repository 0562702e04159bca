/*
 * Runs before a spreadsheet query so that illustration results are current. Execute first asks
 * whether the policy's illustration response is up to date. If it is not, calc is enabled and the
 * user holds the "Run Calc" role, it runs the illustration, then applies post-calc adjustments and
 * notifications on a dbo-schema context. It flags CalcFailed when any returned message has Error
 * severity. IsSuccessful is set to true on every return; only CalcFailed varies.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
   using Core.Models.DatabaseContexts;
   using Core.Models.DatabaseContexts.Factory;
   using Illustration.Commands.Helpers;
   using Illustration.Common;
   using Illustration.Queries.Helpers;
   using FendeVan.Shared.Infrastructure.Ninject;
   using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
   using Policies.Helpers;
   using System;
   using System.Linq;
   using System.Security.Principal;
   using System.Threading.Tasks;
   using Information;

   [Bind(typeof(DefaultAlternativeBindingDefinition<PreSpreadsheetQueryHelper, IPreSpreadsheetQueryHelper>))]
   public class PreSpreadsheetQueryHelper : IPreSpreadsheetQueryHelper
   {
      private readonly IIllustrationResponseUpToDateHelper _illustrationResponseUpToDateHelper;
      private readonly IPolicyPostCalcAdjustmentAndNotificationHelper _policyPostCalcAdjustmentAndNotificationHelper;
      private readonly IFendeVanDbContextFactory _dbContextFactory;
      /// <summary>
      /// Used to resolve the run-illustration helper inside Execute instead of receiving it through
      /// the constructor.
      /// </summary>
      private readonly IFendeVanKernel _fendeVanKernel;

      public PreSpreadsheetQueryHelper(
         IIllustrationResponseUpToDateHelper illustrationResponseUpToDateHelper,
         IPolicyPostCalcAdjustmentAndNotificationHelper policyPostCalcAdjustmentAndNotificationHelper,
         IFendeVanDbContextFactory dbContextFactory,
         IFendeVanKernel fendeVanKernel)
      {
         _illustrationResponseUpToDateHelper = illustrationResponseUpToDateHelper;
         _policyPostCalcAdjustmentAndNotificationHelper = policyPostCalcAdjustmentAndNotificationHelper;
         _dbContextFactory = dbContextFactory;
         _fendeVanKernel = fendeVanKernel;
      }

      public async Task<PreSpreadsheetQueryInformation> Execute(int policyId, bool isCalcEnabled, IPrincipal user)
      {
         bool calcFailed = false;

         var upToDate = await _illustrationResponseUpToDateHelper.UpToDateAsync(new IllustrationResponseInformation { PolicyId = policyId });
         // The role check runs only when results are stale and calc is enabled. The user is first
         // dereferenced there, so a null user throws only in that case.
         if (!upToDate && isCalcEnabled && user.IsInRole("Run Calc"))
         {
            var runIllustrationResponse = await _fendeVanKernel.Get<IRunIllustrationHelper>().RunAsync(new RunIllustrationInformation { PolicyId = policyId });

            var dbContext = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.DboSchemaName);
            // Adjustment runs after the calc and before the error check, so it still runs when the
            // calc returned Error messages.
            await _policyPostCalcAdjustmentAndNotificationHelper.AdjustAndNotifyAsync(policyId, dbContext);

            // CalcFailed stays false whenever no calc ran, for example when results were already
            // up to date or the user lacks the role.
            calcFailed = runIllustrationResponse.Messages.Any(m => m.MessageSeverity == FendeVan.Core.Models.Messages.MessageSeverity.Error);
         }
         return new PreSpreadsheetQueryInformation
         {
            CalcFailed = calcFailed,
            IsSuccessful = true
         };
      }

      /// <summary>
      /// No spreadsheet filter is stored for a policy (the columns filter query always gives the
      /// default, empty filter), so there is nothing to reset.
      /// </summary>
      public void SetFilterToDefault(int policyId)
      {
      }
   }
}
