/*
 * Reports which back-end components can be reached. The handler always checks the FendeVan
 * database and the admin database, then probes each configured external server over HTTP. It
 * returns one ComponentStatus per check, in that order. Each probe catches its own exceptions and
 * records the message and inner message, so one unreachable component does not stop the others
 * from being checked.
 */
using FendeVan.Shared.Infrastructure.Configuration;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Net.Http;
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Common;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Core.Workflows.Tools.Commands.Helpers;
using FendeVan.Core.Workflows.Tools.Queries.Helpers;
using FendeVan.Engine.Library.Engines.Illustration.IllustrationServer;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using FendeVan.Core.Workflows.Tools.Common;
using Ninject;
using FendeVan.Core.Workflows.Tools.Common;
using EFPlus = Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Tools.Queries
{
    /// <summary>
    /// This query has no parameters; all inputs come from the injected configuration.
    /// </summary>
    public class EnvironmentStatusQuery : IAsyncRequest<EnvironmentStatusQueryResponse>
    {
    }

    [Bind]
    public class EnvironmentStatusQueryHandler : IAsyncRequestHandler<EnvironmentStatusQuery, EnvironmentStatusQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ApplicationConfiguration _applicationConfiguration;

        public EnvironmentStatusQueryHandler(IFendeVanDbContextFactory dbContextFactory, ApplicationConfiguration applicationConfiguration)
        {
            _dbContextFactory = dbContextFactory;
            _applicationConfiguration = applicationConfiguration;
        }

        public async Task<EnvironmentStatusQueryResponse> HandleAsync(EnvironmentStatusQuery request)
        {
            // The two database entries are always present; the server entries depend on the
            // configuration checks below.
            var componentStatusList = new List<ComponentStatus>();
            var databaseStatus = await FendeVanDatabaseIsUpAndRunning(componentName: "FendeVan DB");
            componentStatusList.Add(databaseStatus);

            var adminServerStatus = await AdminServerDatabaseIsUpAndRunning(componentName: "OIPA DB");
            componentStatusList.Add(adminServerStatus);

            // An illustration server that is configured but has an empty Url still adds an entry,
            // with IsUsed false.
            if (_applicationConfiguration.illustrationServer != null)
            {
                var illustrationServerStatus = await ExternalServerIsUpAndRunning(_applicationConfiguration.illustrationServer.Url, componentName: "Illustration Server");
                componentStatusList.Add(illustrationServerStatus);
            }

            if (_applicationConfiguration.newBusinessServer != null)
            {
                var newBusinessServerStatus = await ExternalServerIsUpAndRunning(_applicationConfiguration.newBusinessServer.Url, componentName: "NewBusiness Server");
                componentStatusList.Add(newBusinessServerStatus);
            }

            // Unlike the other servers, an empty report address adds no entry at all.
            if (_applicationConfiguration.RemoteReportService != null && !string.IsNullOrEmpty(_applicationConfiguration.RemoteReportService.address))
            {
                var reportServer = await ExternalServerIsUpAndRunning(_applicationConfiguration.RemoteReportService.address, componentName: "Report Services");
                componentStatusList.Add(reportServer);
            }

            return new EnvironmentStatusQueryResponse
            {
                ComponentStatusList = componentStatusList
            };
        }

        /// <summary>
        /// Any query on Agents serves as a connectivity probe. Its result is ignored; only whether
        /// it throws matters.
        /// </summary>
        private async Task<ComponentStatus> FendeVanDatabaseIsUpAndRunning(string componentName)
        {
            var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.FendeVan);
            var returnValue = new ComponentStatus()
            {
                IsUsed = true,
                ComponentName = componentName
            };

            try
            {
                // This succeeds even when the table is empty, because AnyAsync then simply returns
                // false.
                await dbContext.Agents.AnyAsync();
                returnValue.IsRunning = true;
            }
            catch (Exception e)
            {
                returnValue.ErrorMsg = e.Message;
                returnValue.InnerErrorMsg = e.InnerException?.Message;
            }

            return returnValue;
        }

        /// <summary>
        /// Resolves the SQL helper from the global Ninject kernel and reads one rate row from
        /// dbo.AsRate. Any exception while resolving the helper or running the query is recorded,
        /// and IsRunning stays false.
        /// </summary>
        private async Task<ComponentStatus> AdminServerDatabaseIsUpAndRunning(string componentName)
        {
            var returnValue = new ComponentStatus()
            {
                IsUsed = true,
                ComponentName = componentName
            };

            try
            {
                var ninjectKernel = NinjectKernelHelper.GetKernel();
                ninjectKernel.TryGet<ISqlHelper>().SelectDouble("SELECT TOP 1 rate FROM dbo.AsRate");
                returnValue.IsRunning = true;
            }
            catch (Exception e)
            {
                returnValue.ErrorMsg = e.Message;
                returnValue.InnerErrorMsg = e.InnerException?.Message;
            }

            return returnValue;
        }

        /// <summary>
        /// When the URL is null or empty, IsUsed stays false and no request is sent. Otherwise the
        /// result of a GET on the URL decides IsRunning.
        /// </summary>
        private async Task<ComponentStatus> ExternalServerIsUpAndRunning(string externalUrl, string componentName)
        {
            var returnValue = new ComponentStatus()
            {
                ComponentName = componentName,
            };

            if (string.IsNullOrEmpty(externalUrl))
            {
                return returnValue;
            }

            returnValue.IsUsed = true;

            try
            {
                using (var request = new HttpClient())
                {
                    // A malformed URL makes the Uri constructor throw inside the try, so it is
                    // reported as an error message.
                    request.BaseAddress = new Uri(externalUrl);
                    // An empty relative path sends the GET to the base address itself.
                    var response = await request.GetAsync(string.Empty);


                    var json = await response.Content.ReadAsStringAsync();

                    // Only 200 counts as running. Any other status, such as 204 or 500, leaves
                    // IsRunning false with no error message.
                    returnValue.IsRunning = response.StatusCode == System.Net.HttpStatusCode.OK;
                }
            }
            catch (Exception e)
            {
                returnValue.ErrorMsg = e.Message;
                returnValue.InnerErrorMsg = e.InnerException?.Message;
            }

            return returnValue;
        }

        private HttpClient GetHttpClient(ComponentStatus componentStatus, string baseServiceUrl)
        {
            HttpClient httpClient = null;
            try
            {
                httpClient = new HttpClient();
            }
            catch (Exception e)
            {
                componentStatus.ErrorMsg = e.Message;
                httpClient.Dispose();
            }

            return httpClient;
        }

    }
}
