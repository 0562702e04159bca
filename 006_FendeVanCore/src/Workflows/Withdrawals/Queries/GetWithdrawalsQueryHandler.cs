/*
 * Builds the withdrawal and loan view for one policy. The handler loads the policy, picks its
 * withdrawal and loan transactions and maps each to a WithdrawalInformation. Each item carries the
 * withdrawal types allowed by the withdrawal/loan option read from the policy's plan details
 * metadata. It also fetches the loan interest rate transaction and asks the withdrawals
 * configuration helper for a maximum number of withdrawals. Finally it marks the based-on section
 * as enabled only when the coverage lives type is Single.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Policies.Common;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Core.Workflows.Withdrawals.Common;
using FendeVan.Core.Workflows.Withdrawals.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Withdrawals.Queries
{
    public class GetWithdrawalsQuery : IAsyncRequest<GetWithdrawalsQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    [Bind]
    public class GetWithdrawalsQueryHandler : IAsyncRequestHandler<GetWithdrawalsQuery, GetWithdrawalsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public GetWithdrawalsQueryHandler(IFendeVanDbContextFactory fendeVanDbContextFactory, IFendeVanKernel fendeVanKernel)
        {
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<GetWithdrawalsQueryResponse> HandleAsync(GetWithdrawalsQuery request)
        {
            IFendeVanDbContext dbContext = _fendeVanDbContextFactory.Get();
            // FirstAsync throws when no policy has this id, so an unknown PolicyId fails the query
            // instead of returning an empty response.
            var policy = await dbContext.Policies.FirstAsync(ct => ct.PolicyId == request.PolicyId);
            var withdrawals = policy.Transactions.Where(ct => ct.IsWithdrawal() || ct.IsLoan()).ToList();
            var withdrawalsInfo = new List<WithdrawalInformation>();

            bool isJointPlanType = await IsJointPlanType(dbContext, request.PolicyId);
            // The section is enabled exactly when the coverage is not judged joint, that is, when
            // its lives type is Single.
            bool basedOnSectionEnabled = !isJointPlanType;

            var withdrawalsConfigurationHelper = _fendeVanKernel.TryGet<IWithdrawalsConfigurationHelper>();
            var currentWithdrawalLoanOption = GetCurrentWithdrawalLoanOption(policy);
            // The types are computed once, and the same value is given to every withdrawal item
            // below.
            var availableWithdrawalTypes = withdrawalsConfigurationHelper.GetAvailableWithdrawalTypes(currentWithdrawalLoanOption);

            foreach (var withdrawal in withdrawals)
            {
                var withdrawalInformation = Map(withdrawal);
                withdrawalInformation.AvailableWithdrawalTypes = availableWithdrawalTypes;
                withdrawalsInfo.Add(withdrawalInformation);
            }
            var loanInterestRate = await GetLoanInterestRate(request.PolicyId, dbContext);

            // Only the first withdrawal is passed to the helper; when the policy has no
            // withdrawals, FirstOrDefault hands it null.
            var maximumWithdrawals = withdrawalsConfigurationHelper.GetMaximumWithdrawals(withdrawalsInfo.FirstOrDefault());

            return new GetWithdrawalsQueryResponse
            {
                PolicyId = request.PolicyId,
                WithdrawalLoanOption = currentWithdrawalLoanOption,
                Withdrawals = withdrawalsInfo,
                MaximumWithdrawals = maximumWithdrawals,
                LoanInterestRate = loanInterestRate,
                BasedOnSectionEnabled = basedOnSectionEnabled
            };
        }

        /// <summary>
        /// Copies the transaction's fields into a WithdrawalInformation, and a missing PolicyId
        /// becomes 0 through GetValueOrDefault. The same mapping serves both the withdrawal list
        /// and the loan interest rate entry.
        /// </summary>
        private WithdrawalInformation Map(Transaction transaction)
        {
            return new WithdrawalInformation
            {
                PolicyId = transaction.PolicyId.GetValueOrDefault(),
                CaseTransactionId = transaction.CaseTransactionId,
                TransactionType = transaction.TransactionType,
                SubType = transaction.SubType,
                TertiaryType = transaction.TertiaryType,
                Amount = transaction.Amount,
                StartYear = transaction.StartYear,
                EndYear = transaction.EndYear,
                StartAge = transaction.StartAge,
                EndAge = transaction.EndAge,
                Unit = transaction.Unit
            };
        }

        private async Task<bool> IsJointPlanType(IFendeVanDbContext dbContext, int policyId)
        {
            // Reads the lives type of the first coverage row for the policy. If there is none,
            // FirstOrDefaultAsync returns the type's default value, and the answer then depends on
            // whether that default equals Single.
            return await dbContext.Coverages.Where(p => p.PolicyId == policyId).Select(p => p.CoverageLivesType).FirstOrDefaultAsync() != CoverageLivesType.Single;
        }

        private WithdrawalLoanOption GetCurrentWithdrawalLoanOption(Policy policy)
        {
            var metadataHelper = _fendeVanKernel.TryGet<IMetadataHelper>();
            // The PlanDetails section of the policy metadata is converted to plan details
            // information; when that yields null, the option falls back to None.
            var planDetails = metadataHelper.Cast<PolicyMetadata, PlanDetailsMetadataInformation>(policy.Metadata, "PlanDetails");
            if (planDetails == null)
            {
                return WithdrawalLoanOption.None;
            }
            // The cast does not check that the stored value names a defined WithdrawalLoanOption
            // member.
            return (WithdrawalLoanOption)planDetails.WithdrawalLoanOption;
        }

        /// <summary>
        /// Queries the transactions set directly rather than the loaded policy's Transactions,
        /// looking for a loan whose subtype is the loan interest rate. The response carries null
        /// when the policy has none.
        /// </summary>
        private async Task<WithdrawalInformation> GetLoanInterestRate(int policyId, IFendeVanDbContext dbContext)
        {
            var loanInterestRate =
                await
                dbContext.Transactions.FirstOrDefaultAsync(
                    ct => ct.PolicyId == policyId && ct.TransactionType == TransactionType.Loan && ct.SubType == TransactionSubType.LoanInterestRate);
            if (loanInterestRate == null) return null;
            return Map(loanInterestRate);
        }
    }

    public class GetWithdrawalsQueryResponse : QueryResponse
    {
        public int PolicyId { get; set; }
        public WithdrawalLoanOption WithdrawalLoanOption { get; set; }
        public List<WithdrawalInformation> Withdrawals { get; set; }
        public WithdrawalInformation LoanInterestRate { get; set; }
        public int MaximumWithdrawals { get; set; }
        public bool BasedOnSectionEnabled { get; set; }
    }
}
