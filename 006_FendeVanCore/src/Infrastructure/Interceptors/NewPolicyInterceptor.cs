/*
 * Records a usage metric after an intercepted call that returns a new policy. Once the call has
 * produced its result, AfterInvoke reads the returned Policy and the current agent. It then adds
 * one NewIllustration row to the UsageMetrics set and saves it at once, through a context taken
 * from the factory.
 */
using System.Linq;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using Ninject.Extensions.Interception;

namespace FendeVan.Core.Infrastructure.Interceptors
{
    public class NewPolicyInterceptor : AsyncInterceptor, IUsageMetricInterceptor
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IDateTimeHelper _dateTimeHelper;

        public NewPolicyInterceptor(IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService,
            IDateTimeHelper dateTimeHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _dateTimeHelper = dateTimeHelper;
        }

        protected override void AfterInvoke(IInvocation invocation, object response)
        {
            var context = _dbContextFactory.Get();
            // The response must be a Policy: any other type throws InvalidCastException, and a
            // null response passes the cast but fails on the first property read below.
            var policy = (Policy)response;
            var currentAgent = this._currentInformationService.GetCurrentAgentSync();

            // The type is stored both as the enum's integer and as its member name, and the
            // agent's role names are joined into one string.
            context.UsageMetrics.Add(new UsageMetric
            {
                UsageMetricType = (int)Engines.UsageMetrics.Constants.UsageMetricType.NewIllustration,
                UsageMetricTypeNew = nameof(Engines.UsageMetrics.Constants.UsageMetricType.NewIllustration),
                AgentId = currentAgent.AgentId,
                AgentCode = currentAgent.Code,
                AgentRole = currentAgent.Roles
                    .Select(r => r.Name).ToArray().ToSeparatedString(),
                PortfolioId = policy.PortfolioId,
                PolicyId = policy.PolicyId,
                ProductCode = policy.PolicyProductCode,
                HostName = this._currentInformationService.GetServerMachineName(),
                Date = this._dateTimeHelper.GetNow()
            });

            context.SaveChanges();
        }
    }
}
