/*
 * Stores a benchmark request's own text as an illustration response for the policy that matches
 * the request's portfolio and product, then reports the outcome as a ProcessIllustrationResponse.
 * No calculation runs: the illustration server request is turned into a string with ToString and
 * handed to the save helper together with the FendeVan database context. The response starts as
 * Failure and turns into Success only when the save returns true. A false result or a
 * HelperException both map to a save error, while other exceptions propagate.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Commands.Helpers;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Tools.Common;
using FendeVan.Core.Workflows.Tools.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Exceptions;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using FendeVan.Core.Workflows.Tools.Common;

namespace FendeVan.Core.Workflows.Tools.Commands.Helpers
{
    [Bind]
    public class ExecuteBenchmarkToolConversionHelper : IExecuteCalcBenchmarkToolRequestHelper
    {
        private readonly IGetCalcToolPolicyHelper _getCalcToolPolicyHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ISaveIllustrationResponseHelper _saveIllustrationResponseHelper;

        public ExecuteBenchmarkToolConversionHelper(IGetCalcToolPolicyHelper getCalcToolPolicyHelper, IFendeVanDbContextFactory dbContextFactory, ISaveIllustrationResponseHelper saveIllustrationResponseHelper)
        {
            _getCalcToolPolicyHelper = getCalcToolPolicyHelper;
            _dbContextFactory = dbContextFactory;
            _saveIllustrationResponseHelper = saveIllustrationResponseHelper;
        }

        public async Task<ProcessIllustrationResponse> Execute(CalcRequestInformation calcRequestInformation)
        {
            var processResponse = new ProcessIllustrationResponse
            {
                CompareCode = calcRequestInformation.CompareCode,
                RequestProductCode = calcRequestInformation.ProductCode,
                ProcessStatusCode = StatusCode.Failure
            };

            var stopWatch = new Stopwatch();
            var dbContext = _dbContextFactory.Get(SchemaName.FendeVan);

            var policyId = await _getCalcToolPolicyHelper.Get(new CalcToolPolicyInformation
            {
                PortfolioId = calcRequestInformation.PortfolioId,
                ProductCode = calcRequestInformation.ProductCode
            });

            // Timing starts after the policy lookup, so ExecutionTimeInMs covers only the save
            // step.
            stopWatch.Start();
            try
            {
                if (!await _saveIllustrationResponseHelper.Save(new SaveIllustrationResponseInformation
                {
                    PolicyId = policyId,
                    IllustrationResponseKey = !string.IsNullOrWhiteSpace(calcRequestInformation.PersistenceInformation.IllustrationResponseKey) ? calcRequestInformation.PersistenceInformation.IllustrationResponseKey : "BenchmarkTool_IllustrationResult",
                    BinaryDocumentType = calcRequestInformation.PersistenceInformation.IllustrationDocumentType ?? BinaryDocumentType.BenchmarkJson,
                    IllustrationLevel = calcRequestInformation.PersistenceInformation.IllustrationLevel,
                    Response = calcRequestInformation.IllustrationServerRequest.Request.ToString()
                }, dbContext))
                {
                    processResponse.ProcessStatusDetails = StatusDetails.SaveDatabasePolicyCodeError;
                }
                else
                {
                    processResponse.ProcessStatusCode = StatusCode.Success;
                    processResponse.ProcessStatusDetails = StatusDetails.Success;
                }
            }
            catch (HelperException)
            {
                processResponse.ProcessStatusDetails = StatusDetails.SaveDatabasePolicyCodeError;
            }

            // Reached on success, on a false save and on a caught HelperException, so each of
            // these paths reports a time.
            stopWatch.Stop();
            processResponse.ExecutionTimeInMs = stopWatch.ElapsedMilliseconds;
            
            return processResponse;
        }
    }
}
