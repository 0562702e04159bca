/*
 * Adds the next premium payment to a policy, unless the policy already has as many premium
 * payments as its configuration allows. HandleAsync reads the policy's existing PremiumAmount
 * transactions and uses them with the base product's maturity age to set the new payment's years
 * and frequency. The amount and increase settings come from the default PremiumAmount
 * configuration. The resulting TransactionInformation goes to CreateTransactionCommand through the
 * mediator. The handler makes no database writes itself, and its response carries whatever
 * transaction that command returns.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Configuration;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.Payments.Commands;
using FendeVan.Core.Workflows.Payments.Common;
using FendeVan.Core.Workflows.Payments.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Workflows.Transactions.Commands;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Transactions.Helpers;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Payments.Commands
{
    [Bind]
    public class CreatePaymentCommandHandler : IAsyncRequestHandler<CreatePaymentCommand, CreatePaymentCommandResponse>
    {
        /// <summary>
        /// Logger named after this handler type; it is used only for the missing-configuration
        /// message.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IPolicyProductConfigurationFactory _policyProductConfigurationFactory;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;

        public CreatePaymentCommandHandler(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel, IMediator mediator, IPolicyProductConfigurationFactory policyProductConfigurationFactory)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
            _mediator = mediator;
            _policyProductConfigurationFactory = policyProductConfigurationFactory;
        }

        [Logging]
        public async Task<CreatePaymentCommandResponse> HandleAsync(CreatePaymentCommand command)
        {
            var dbContext = _dbContextFactory.Get();

            // First throws InvalidOperationException when no policy has this id, so an unknown
            // PolicyId fails the whole request.
            var policy = dbContext.Policies.First(p => p.PolicyId == command.PolicyId);
            
            var transactions = policy.Transactions.Where(ct => ct.TransactionType == TransactionType.PremiumAmount).ToList();
            // With no premium payments the limit check is skipped entirely.
            if (transactions.Any())
            {
                // Only the first premium payment is mapped, and the limit is derived from it
                // alone.
                var paymentInformation = _fendeVanKernel.TryGet<IPaymentInformationHelper>().MapFromCaseTransaction(transactions.First());
                var maxPayments = _fendeVanKernel.TryGet<IPaymentsConfigurationHelper>().GetMaximumPayments(paymentInformation);
                // Example: a limit of 3 with three existing premium payments returns an empty
                // response, with Transaction null and nothing created. This check runs before the
                // configuration lookup, so a policy at its limit never reaches the
                // missing-configuration exception.
                if (transactions.Count >= maxPayments)
                {
                    return new CreatePaymentCommandResponse();
                }
            }
            // The new payment continues after the last premium payment in the collection's order;
            // this is null when there is none.
            var endYear = transactions.LastOrDefault()?.EndYear;

            var issueAge = _fendeVanKernel.TryGet<IInsuredAgeHelper>().GetEffectiveIssueAge(policy);
            // Years left until the base product's maturity age, e.g. maturity age 95 and issue age
            // 45 give 50.
            var maximumDuration = _fendeVanKernel.Get<IPolicyProductHelper>().GetProductMaturityAge(CoverageProductCode.Base) - issueAge;

            var configuration = GetCaseTransactionConfiguration();
            if (configuration == null)
            {
                _log.Debug("Could not find default configuration for TransactionType.PremiumAmount");
                throw new Exception("Could not find default configuration for TransactionType.PremiumAmount");
            }

            var transactionType = configuration.TransactionType;
            var subType = configuration.SubType;
            // A new payment copies the frequency of the first existing premium payment and falls
            // back to annual when there is none.
            var frequency = transactions.FirstOrDefault() != null
                ? transactions.First().Frequency
                : TransactionFrequency.Annually;
            // Example with maximumDuration 50: endYear 10 gives startYear 11, and endYear 50 or
            // more gives 50. A null endYear makes the lifted comparison false, so it also yields
            // 50.
            var startYear = endYear < maximumDuration ? (endYear == null ? (int?)null : endYear + 1) : maximumDuration;
            // Every new payment ends at maximumDuration, wherever it starts.
            var endYearN = maximumDuration;

            var amount = configuration.Amount;
            var increaseMode = configuration.IncreaseMode;
            var increaseAmount = configuration.IncreaseAmount;
            var increasePercent = configuration.IncreasePercent;

            // Creating and storing the transaction is left to the CreateTransactionCommand
            // handler; this handler only supplies the values.
            var paymentResponse = await _mediator.RequestThrowAsync(new CreateTransactionCommand
            {
                TransactionInformation = new TransactionInformation
                {
                    TransactionParent = TransactionParent.Policy,
                    PolicyId = command.PolicyId,
                    TransactionType = transactionType,
                    SubType = subType,
                    Frequency = frequency,
                    StartYear = startYear,
                    EndYear = endYearN,
                    Amount = amount,
                    IncreaseMode = increaseMode,
                    IncreaseAmount = increaseAmount,
                    IncreasePercent = increasePercent
                },
                ConnectionId = command.ConnectionId
            });

            return new CreatePaymentCommandResponse { Transaction = paymentResponse.Transaction };
        }
        /// <summary>
        /// Public, so the default PremiumAmount configuration can be fetched apart from
        /// HandleAsync; HandleAsync turns a null result into an exception.
        /// </summary>
        public TransactionConfiguration GetCaseTransactionConfiguration()
        {
            return _fendeVanKernel.Get<IDefaultTransactionHelper>().GetDefaultTransaction(TransactionType.PremiumAmount);
        }
    }
}
