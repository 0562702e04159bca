/*
 * Runs one illustration request end to end. ProcessRequest stamps the request's transaction time,
 * finds the product by code, finds or creates the calculation-tool policy for the portfolio and
 * product, and sets the server file id. Process then sends the request to an online or offline
 * illustration server, saves the response against that policy and logs the elapsed time. One
 * ProcessIllustrationResponse is created at the start and filled in along the way. Its status
 * starts as Failure and becomes Success only after the save succeeds, so every early return
 * reports failure with a specific detail.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories;
using FendeVan.Core.Workflows.Illustration.Commands.Helpers;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using FendeVan.Core.Engines.Illustration.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;
using FendeVan.Core.Workflows.Tools.Queries.Helpers;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using FendeVan.Core.Workflows.Tools.Common;
using FendeVan.Core.Workflows.Tools.Common;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders;
using FendeVan.Engine.Library.Engines.Illustration.IllustrationServer;

namespace FendeVan.Core.Workflows.Tools.Commands.Helpers
{
    [Bind]
    public class ProcessIllustrationHelper : IProcessIllustrationHelper
    {
        private readonly ISaveIllustrationResponseHelper _saveIllustrationResponseHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IPolicyProductsRepository _policyProductsRepository;
        private readonly ITxLifeHelper _txLifeHelper;
        private readonly IXmlHelper _xmlHelper;
        /// <summary>
        /// The kernel is used on each call to choose between the online and offline illustration
        /// server, instead of injecting a single server.
        /// </summary>
        private readonly IKernel _kernel;
        private readonly IGetCalcToolPolicyHelper _getCalcToolPolicyHelper;
        /// <summary>
        /// The logger is keyed by this class's type and is used only for the execution time line.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ProcessIllustrationHelper(IPolicyProductsRepository policyProductsRepository, IFendeVanDbContextFactory dbContextFactory,
                                        ISaveIllustrationResponseHelper saveIllustrationResponseHelper, ITxLifeHelper txLifeHelper,
                                        IKernel kernel, IXmlHelper xmlHelper, IGetCalcToolPolicyHelper getCalcToolPolicyHelper)
        {
            _saveIllustrationResponseHelper = saveIllustrationResponseHelper;
            _policyProductsRepository = policyProductsRepository;
            _dbContextFactory = dbContextFactory;
            _txLifeHelper = txLifeHelper;
            _xmlHelper = xmlHelper;
            _kernel = kernel;
            _getCalcToolPolicyHelper = getCalcToolPolicyHelper;
        }

        public async Task<ProcessIllustrationResponse> ProcessRequest(
            ProcessIllustrationRequest processIllustrationRequest)
        {
            // Status defaults to Failure, so each early return below only has to set
            // ProcessStatusDetails. EntityId, Description and RequestProductName are filled in
            // only after the product is found.
            var processResponse = new ProcessIllustrationResponse
            {
                CompareCode = processIllustrationRequest.CompareCode,
                RequestProductCode = processIllustrationRequest.ProductCode,
                ProcessStatusCode = StatusCode.Failure
            };

            // This runs before the product check, so the request's transaction date and time are
            // filled in even when the call then fails for an unknown product.
            _txLifeHelper.FillTransactionDateTime(processIllustrationRequest.IllustrationServerRequest.Request);

            // Takes the first product whose code equals the request's code; no match gives null.
            var policyProduct = _policyProductsRepository.PolicyProducts.FirstOrDefault(x => x.ProductCode == processIllustrationRequest.ProductCode);

            if (policyProduct == null)
            {
                processResponse.ProcessStatusDetails = StatusDetails.PolicyProductNotExisit;
                return processResponse;
            }

            // No context is passed, so the helper uses its own common context. It returns the
            // existing policy for this portfolio and product or creates one, and the id is written
            // back onto the request so Process saves against it.
            processIllustrationRequest.PolicyId = await _getCalcToolPolicyHelper.Get(new CalcToolPolicyInformation
            {
                PortfolioId = processIllustrationRequest.PortfolioId,
                ProductCode = processIllustrationRequest.ProductCode
            });

            // The server file id comes from the product's configuration and overwrites any value
            // the caller set.
            processIllustrationRequest.IllustrationServerRequest.RequestFileId =
                policyProduct.GetPolicyProductConfiguration().IllustrationServerFileId;
            processResponse.EntityId = processIllustrationRequest.PolicyId;
            processResponse.Description = string.Empty;
            processResponse.RequestProductName = processIllustrationRequest.ProductName;

            return await Process(processIllustrationRequest, processResponse);
        }


        private async Task<ProcessIllustrationResponse> Process(
            ProcessIllustrationRequest processIllustrationRequest, ProcessIllustrationResponse processIllustrationResponse)
        {
            var timer = new Stopwatch();
            timer.Start();

            // When UseOfflineIllustrationServer is true, IOfflineIllustrationServer is resolved;
            // when false, IIllustrationServer is resolved. The concrete type is also written to
            // the log.
            IIllustrationServer illustrationServer = processIllustrationRequest.UseOfflineIllustrationServer ? _kernel.Get<IOfflineIllustrationServer>() : _kernel.Get<IIllustrationServer>();

            var illustrationResponse =
                await illustrationServer.Process(processIllustrationRequest.IllustrationServerRequest);

            // A failed server call returns at once: nothing is saved, ExecutionTimeInMs stays
            // unset and no timing line is logged.
            if (!illustrationResponse.IsProcessSuccessful)
            {
                processIllustrationResponse.ProcessStatusDetails = StatusDetails.ProcessIllustrationFails;
                return processIllustrationResponse;
            }

            var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.FendeVan);

            // A blank or whitespace response key falls back to "IllustrationResult", and a null
            // document type falls back to Illustration. For example, a key of "  " saves under
            // IllustrationResult.
            var isDataSavedSuccessfully = await _saveIllustrationResponseHelper.Save(new SaveIllustrationResponseInformation
            {
                IllustrationLevel = processIllustrationRequest.PersistenceInformation.IllustrationLevel,
                PolicyId = processIllustrationRequest.PolicyId,
                IllustrationResponseKey = string.IsNullOrWhiteSpace(processIllustrationRequest.PersistenceInformation.IllustrationResponseKey) ? "IllustrationResult" : processIllustrationRequest.PersistenceInformation.IllustrationResponseKey,
                Response = illustrationResponse.Response,
                BinaryDocumentType = processIllustrationRequest.PersistenceInformation.IllustrationDocumentType ?? Core.Models.Constants.BinaryDocumentType.Illustration
            }, dbContext);

            // A failed save keeps the status at Failure but still records and logs the time,
            // unlike a failed server call.
            if (isDataSavedSuccessfully == false)
            {
                processIllustrationResponse.ProcessStatusDetails = StatusDetails.SaveResultToDbFails;
            }
            else
            {
                processIllustrationResponse.ProcessStatusCode = StatusCode.Success;
                processIllustrationResponse.ProcessStatusDetails = StatusDetails.Success;
            }

            // The elapsed time covers the server call and the save, but not the product and policy
            // lookups done in ProcessRequest.
            timer.Stop();
            processIllustrationResponse.ExecutionTimeInMs = timer.ElapsedMilliseconds;

            // Reads DebugDescription from the request XML at this path; it is used only to label
            // the log line.
            var debugDescription = _xmlHelper.GetChildText(processIllustrationRequest.IllustrationServerRequest.Request.Root, "/TXLife/TXLifeRequest/OLifEExtension/DebugDescription");
            WriteToLogExecutionTime(debugDescription, processIllustrationResponse.ExecutionTimeInMs, illustrationServer.GetType());
            return processIllustrationResponse;
        }

        /// <summary>
        /// Writes one info line, for example "Case A execution time : 1520ms [server type]". A null
        /// or empty description gives a line that starts with " execution time".
        /// </summary>
        private void WriteToLogExecutionTime(string debugDescription, long elapsedMilliseconds, Type illustrationServerType)
        {
            _log.InfoFormat("{0} execution time : {1}ms [{2}]", !string.IsNullOrEmpty(debugDescription) ? debugDescription : string.Empty,
                                                                 elapsedMilliseconds,
                                                                 illustrationServerType);
        }
    }
}
