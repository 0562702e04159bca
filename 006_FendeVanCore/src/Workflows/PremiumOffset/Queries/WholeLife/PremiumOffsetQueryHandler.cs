/*
 * Answers a PremiumOffsetQuery from the APP schema context. A missing policy yields a message and
 * an empty information object. A policy with no PremiumOffset transaction gets only its id and the
 * product's default offset type. Otherwise the transaction is mapped by the helper resolved from
 * the kernel, and EnablePremiumOffset is derived from the first coverage's first dividend option.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PremiumOffset.Common;
using FendeVan.Core.Workflows.PremiumOffset.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;
using System.Data.Entity;
using System.Linq;

namespace FendeVan.Core.Workflows.PremiumOffset.Queries.WholeLife
{
    [Bind]
    public class PremiumOffsetQueryHandler : IAsyncRequestHandler<PremiumOffsetQuery, PremiumOffsetQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICurrentInformationService _currentInformationService;

        public PremiumOffsetQueryHandler(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<PremiumOffsetQueryResponse> HandleAsync(PremiumOffsetQuery request)
        {
            var response = new PremiumOffsetQueryResponse();
            var dbContext = _dbContextFactory.Get(SchemaName.APP);

            response.PremiumOffsetInformation = new PremiumOffsetInformation();

            var policyEntity = await dbContext.Policies.FirstOrDefaultAsync(policy => policy.PolicyId == request.PolicyId);

            if (policyEntity == null)
            {
                response.Messages.Add(new Message("The policy was not found."));
                return response;
            }

            // Takes the first PremiumOffset transaction in the policy's collection; if there are
            // several, the collection order decides which one is used.
            var premiumOffsetTransactionEntity = policyEntity.Transactions.FirstOrDefault(
                transaction => transaction.TransactionType == TransactionType.PremiumOffset);

            response.PremiumOffsetInformation.PolicyId = policyEntity.PolicyId;

            if (premiumOffsetTransactionEntity == null)
            {
                // With no transaction, only PolicyId and the configured default type are set, so
                // both flags stay false and OffsetYear stays null.
                var policyProductConfiguration = _currentInformationService.GetPolicyProductConfiguration();
                response.PremiumOffsetInformation.PremiumOffsetType = policyProductConfiguration.DefaultValuesConfiguration.PremiumOffsetConfiguration.PremiumOffsetType;
                return response;
            }

            var premiumOffsetInformationHelper = _fendeVanKernel.Get<IMapPremiumOffsetInformationHelper>();

            // Replaces the object filled in above, so PolicyId and every other field now come from
            // the mapping of the transaction.
            response.PremiumOffsetInformation = await premiumOffsetInformationHelper.Map(premiumOffsetTransactionEntity);

            // The null-conditional yields null when the policy has no coverages, and
            // FirstOrDefault yields null when the first coverage has no dividend options.
            var dividendOption = policyEntity.Coverages.FirstOrDefault()?.DividendOptions.FirstOrDefault();

            if (dividendOption != null)
            {
                // Overrides the mapped value: true only for the two listed dividend option types
                // and false for any other. With no dividend option, the mapped value stays.
                response.PremiumOffsetInformation.EnablePremiumOffset = (dividendOption.DividendOptionType == DividendOptionType.PaidUpAdditionalInsurance) ||
                                                                        (dividendOption.DividendOptionType == DividendOptionType.EnhancedInsurance);
            }

            return response;
        }
    }
}
