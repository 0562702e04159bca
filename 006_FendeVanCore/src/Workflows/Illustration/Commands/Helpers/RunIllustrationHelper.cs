/*
 * Runs one illustration for a policy, from request to cached result. It works out the illustration
 * level and has the create helper build and save the request. It then marks the policy's calc
 * results up to date, sends the request to the illustration server with the file id from the
 * product's configuration, and has the save helper store the response. Quick-compare runs use
 * their own request key, result key and binary document type. A missing request, an unsuccessful
 * server run, a failed save or a HelperException sets the up-to-date flag to false and comes back
 * as one error message in the CommandResponse rather than as an exception; after a full success
 * the stored response is read back into the response cache.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using FendeVan.Core.Engines.Illustration.Responses.Caches;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Illustration.Queries.Helpers;
using FendeVan.Core.Workflows.Policies.Commands.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Engine.Library.Engines.Illustration.IllustrationServer;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Workflows.Common.Exceptions;
using FendeVan.Core.Workflows.Common.Responses;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.Illustration.Commands.Helpers
{
  [BindAttribute]
  public class RunIllustrationHelper : IRunIllustrationHelper
  {
    readonly ICreateIllustrationRequestHelper _createIllustrationRequestHelper;
    readonly ISaveIllustrationResponseHelper _saveIllustrationResponseHelper;
    readonly IIllustrationServer _illustrationServer;
    readonly IFendeVanKernel _fendeVanKernel;
    readonly IGetIllustrationResponseHelper _getIllustrationResponseHelper;
    readonly IPolicyCalcResultsAreUpToDateHelper _policyCalcResultsAreUpToDateHelper;
    readonly IFendeVanDbContextFactory _dbContextFactory;
    readonly ICalcResponseCache _calcResponseCache;

    readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    public RunIllustrationHelper(IFendeVanDbContextFactory dbContextFactory,
      ICreateIllustrationRequestHelper createIllustrationRequestHelper, 
      ISaveIllustrationResponseHelper saveIllustrationResponseHelper, 
      IIllustrationServer illustrationServer, 
      IFendeVanKernel fendeVanKernel,
      IGetIllustrationResponseHelper getIllustrationResponseHelper,
      IPolicyCalcResultsAreUpToDateHelper policyCalcResultsAreUpToDateHelper,
      ICalcResponseCache calcResponseCache)
    {
      _dbContextFactory = dbContextFactory;
      _createIllustrationRequestHelper = createIllustrationRequestHelper;
      _saveIllustrationResponseHelper = saveIllustrationResponseHelper;
      _illustrationServer = illustrationServer;
      _fendeVanKernel = fendeVanKernel;
      _getIllustrationResponseHelper = getIllustrationResponseHelper;
      _policyCalcResultsAreUpToDateHelper = policyCalcResultsAreUpToDateHelper;
      _calcResponseCache = calcResponseCache;
    }

    [Infrastructure.Interceptors.UsageMetric(Engines.UsageMetrics.Constants.UsageMetricType.RunCalcTime)]
    public async Task<CommandResponse> RunAsync(RunIllustrationInformation runIllustrationInformation)
    {
      // Success is signalled by returning this response with no messages; each failure path adds
      // one error message and returns early.
      var commandResponse = new CommandResponse();

      var illustrationLevelHelper = _fendeVanKernel.TryGet<IIllustrationLevelHelper>();

      // One dbo-schema context serves the request save, the product lookup and the response save.
      var dbContext = _dbContextFactory.Get(SchemaName.dbo);

      var illustrationLevel = await illustrationLevelHelper.Convert(runIllustrationInformation.GenerateMultipleScenarios,
        runIllustrationInformation.IllustrationStopYears);

      // The result key mirrors the request key chosen below, so quick-compare runs store their
      // request and result under keys of their own.
      var illustrationResponseKey = runIllustrationInformation.IsQuickCompareReportRequest
        ? "QuickCompareReportResult"
        : "IllustrationResult";

      try
      {
        // create request to be sent to calc engine
        var illustrationRequest = await _createIllustrationRequestHelper.Create(
          new CreateIllustrationRequestInformation
          {
            PolicyId = runIllustrationInformation.PolicyId,
            IllustrationStopYears = runIllustrationInformation.IllustrationStopYears,
            GenerateMultipleScenarios = runIllustrationInformation.GenerateMultipleScenarios,
            CalcRequestKey =  runIllustrationInformation.IsQuickCompareReportRequest
              ? "QuickCompareReportRequest"
              : "IllustrationRequest"
          }, dbContext);

        if (illustrationRequest == null)
        {
          _log.ErrorFormat("Error generating illustrationRequest for policyId : {0}",
            runIllustrationInformation.PolicyId);

          await SetCalcResultsAreUpToDate(runIllustrationInformation.PolicyId, false);

          commandResponse.Messages.Add(new Core.Models.Messages.Message(
            "RunIllustrationCommand", Core.Models.Messages.MessageSeverity.Error,
            "ErrorGeneratingIllustrationRequest"));

          return commandResponse;
        }

        // The up-to-date flag is set to true before the server call, and each later failure path
        // sets it back to false. When SkipSetCalcResultsAreUpToDate is set, true is not written
        // here, but failures still write false.
        if (!runIllustrationInformation.SkipSetCalcResultsAreUpToDate)
        {
          await SetCalcResultsAreUpToDate(runIllustrationInformation.PolicyId, true);
        }

        // get the policy products to select the correct calc configuration
        var policyProductConfiguration = GetPolicyProductConfiguration(runIllustrationInformation.PolicyId, dbContext);

        _log.Debug("Processing illustration request");

        // send request to calc engine
        var illustrationResponse = await _illustrationServer.Process(new IllustrationServerRequest
        {
          Request = illustrationRequest,
          RequestFileId = policyProductConfiguration.IllustrationServerFileId
        });

        // A failed run carries its exception in ProcessException, which is logged with the policy
        // id before the flag is reset.
        if (!illustrationResponse.IsProcessSuccessful)
        {
          _log.Error(
            $"Error running illustrationRequest on the illustrationServer for policyId : {runIllustrationInformation.PolicyId}",
              illustrationResponse.ProcessException);

          await SetCalcResultsAreUpToDate(runIllustrationInformation.PolicyId, false);

          commandResponse.Messages.Add(new Core.Models.Messages.Message(
            "RunIllustrationCommand", Core.Models.Messages.MessageSeverity.Error,
            "ErrorRunningIllustration"));

          return commandResponse;
        }

        // save the response from calc
        var saveResult = await _saveIllustrationResponseHelper.Save(new SaveIllustrationResponseInformation
        {
          PolicyId = runIllustrationInformation.PolicyId,
          Response = illustrationResponse.Response,
          IllustrationResponseKey = illustrationResponseKey,
          BinaryDocumentType = runIllustrationInformation.IsQuickCompareReportRequest
            ? BinaryDocumentType.QuickCompareReportEntity
            : BinaryDocumentType.IllustrationResponse,
          IllustrationLevel = illustrationLevel
        }, dbContext);

        if (!saveResult)
        {
          _log.ErrorFormat("Error saving the illustrationResponse for policyId : {0}",
            runIllustrationInformation.PolicyId);

          await SetCalcResultsAreUpToDate(runIllustrationInformation.PolicyId, false);

          commandResponse.Messages.Add(new Core.Models.Messages.Message(
            "RunIllustrationCommand", Core.Models.Messages.MessageSeverity.Error,
            "ErrorSavingIllustrationResponse"));

          return commandResponse;
        }
      }
      catch (HelperException helperException)
      {
        // Only HelperException is handled here; it already holds a ready message, which is passed
        // through unchanged. Other exception types are not caught and leave the method without
        // resetting the flag.
        await SetCalcResultsAreUpToDate(runIllustrationInformation.PolicyId, false);

        commandResponse.Messages.Add(helperException.ExceptionMessage);
        return commandResponse;
      }

      // Reached only when the request, the server run and the save all succeeded; it runs outside
      // the try, so its exceptions reach the caller.
      await UpdateCurrentInformationService(runIllustrationInformation.PolicyId,
        illustrationLevel, illustrationResponseKey);

      return commandResponse;
    }


    /// <summary>
    /// Reads only the product code and issue state code, looks up the product through
    /// IPolicyProductHelper, and casts its OLifE extension to PolicyProductOLifEExtension to reach
    /// the configuration whose IllustrationServerFileId selects the server's request file.
    /// </summary>
    private PolicyProductConfiguration GetPolicyProductConfiguration(int policyId, IFendeVanDbContext dbContext)
    {
      var policy = dbContext.Policies.Where(p => p.PolicyId == policyId).Select(p => new
      {
        p.PolicyProductCode,
        p.IssueStateCode
      }).FirstOrDefault();

      var policyProduct = _fendeVanKernel.Get<IPolicyProductHelper>().GetPolicyProduct(policy.PolicyProductCode, policy.IssueStateCode);

      return ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration;
    }


    /// <summary>
    /// Returns the helper's result, which every caller in this class awaits and ignores.
    /// </summary>
    private async Task<bool> SetCalcResultsAreUpToDate(int policyId, bool calcResultsAreUpToDate)
    {
      return await _policyCalcResultsAreUpToDateHelper.SetAsync(policyId, calcResultsAreUpToDate);
    }


    /// <summary>
    /// Reads the just-saved response back by policy id and illustration level, then caches it per
    /// policy together with the level and result key; when nothing is found the cache is left
    /// untouched.
    /// </summary>
    private async Task UpdateCurrentInformationService(int policyId, string illustrationLevel, string illustrationResponseKey)
    {
      var calcResponse = await _getIllustrationResponseHelper.GetAsync(new GetIllustrationResponseInformation
      {
        PolicyId = policyId,
        IllustrationLevel = illustrationLevel
      });

      if (calcResponse != null)
      {
        _calcResponseCache.Set(policyId, new IllustrationResponseQueryResponse
        {
          CalcResponse = calcResponse,
          IllustrationLevel = illustrationLevel,
          CalcResponseKey = illustrationResponseKey
        });
      }
    }
  }
}
