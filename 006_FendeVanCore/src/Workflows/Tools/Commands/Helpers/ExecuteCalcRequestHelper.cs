/*
 * Runs a calculation request by copying its portfolio, compare code, product, offline-server flag,
 * server request and persistence settings into a ProcessIllustrationRequest. It returns whatever
 * the process-illustration helper produces, with no validation or result handling of its own.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Tools.Commands;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using FendeVan.Core.Workflows.Tools.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Exceptions;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using FendeVan.Core.Workflows.Tools.Common;
using Newtonsoft.Json;

namespace FendeVan.Core.Workflows.Tools.Commands.Helpers
{
    [Bind]
    public class ExecuteCalcRequestHelper : IExecuteCalcRequestHelper
    {
        private readonly IProcessIllustrationHelper _processIllustrationHelper;

        #region Ctor and dependencies

        public ExecuteCalcRequestHelper(IProcessIllustrationHelper processIllustrationHelper)
        {   
            _processIllustrationHelper = processIllustrationHelper;
        }

        #endregion


        #region API

        public async Task<ProcessIllustrationResponse> Execute(CalcRequestInformation calcRequestInformation)
        {
            // Awaited directly, so exceptions from the processing helper reach the caller
            // unchanged.
            return await _processIllustrationHelper.ProcessRequest(new ProcessIllustrationRequest()
            {
                PortfolioId = calcRequestInformation.PortfolioId,
                CompareCode = calcRequestInformation.CompareCode,
                ProductCode = calcRequestInformation.ProductCode,
                UseOfflineIllustrationServer = calcRequestInformation.UseOfflineIllustrationServer,
                IllustrationServerRequest = calcRequestInformation.IllustrationServerRequest,
                PersistenceInformation = calcRequestInformation.PersistenceInformation
            });
        }

        #endregion
    }
}
