/*
 * Summarizes a policy's withdrawals and loans from its transactions in the default schema. All of
 * the policy's transactions are loaded, then filtered in memory to withdrawals or loans that are
 * not loan rates, and ordered by CaseTransactionId. The first of these supplies the amount,
 * subtype and unit, and the first and last together give the range in years or ages. The reported
 * option comes from the policy's plan-details metadata, read through a metadata helper resolved
 * from the kernel, and is None when no such transactions exist.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Common;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    [Bind]
    public class PolicySummaryWithdrawalsAndLoansQueryHandler :
        ShortBus.IAsyncRequestHandler<
            PolicySummaryWithdrawalsAndLoansQuery,
            PolicySummaryWithdrawalsAndLoansQueryResponse
        >
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public PolicySummaryWithdrawalsAndLoansQueryHandler(
            IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel
        )
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<PolicySummaryWithdrawalsAndLoansQueryResponse> HandleAsync(
            PolicySummaryWithdrawalsAndLoansQuery query
        )
        {
            var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.Default);

            var dbPolicy = await dbContext
                .Policies
                .FirstOrDefaultAsync(p => p.PolicyId == query.PolicyId);

            // Filtering runs in memory after ToListAsync, so every transaction of the policy is
            // fetched from the database first.
            var dbWithdrawalLoans = (await dbContext.Transactions
                    .Where(ct => ct.PolicyId == query.PolicyId)
                    .ToListAsync())
                .Where(ct => (ct.IsWithdrawal() || ct.IsLoan()) && !ct.IsLoanRate())
                .OrderBy(ct => ct.CaseTransactionId)
                .ToList();

            var result = new PolicySummaryWithdrawalsAndLoansQueryResponse
            {
                PolicyId = query.PolicyId,
                WithdrawalLoanOption = GetCurrentWithdrawalLoanOption(
                    dbPolicy,
                    dbWithdrawalLoans.Any()
                ),
                HasMultipleWithdrawalOrLoan = dbWithdrawalLoans.Count > 1
            };

            if (dbWithdrawalLoans.Any())
            {
                var firstWithdrawalOrLoan = dbWithdrawalLoans.First();

                result.FirstWithdrawalOrLoanAmount = firstWithdrawalOrLoan.Amount;
                result.FirstWithdrawalOrLoanType = firstWithdrawalOrLoan.SubType;
                result.TransactionUnit = firstWithdrawalOrLoan.Unit;

                // The range follows the first transaction's unit, while order is by
                // CaseTransactionId, not by year. Example: sorted rows for years 3 to 5 and 8 to
                // 12 give Min 3 and Max 12. Any other unit leaves both bounds null.
                if (firstWithdrawalOrLoan.Unit == TransactionUnit.Year)
                {
                    result.MinWithdrawalOrLoanAgeOrYear = dbWithdrawalLoans.First().StartYear;
                    result.MaxWithdrawalOrLoanAgeOrYear = dbWithdrawalLoans.Last().EndYear;
                }
                else if (firstWithdrawalOrLoan.Unit == TransactionUnit.Age)
                {
                    result.MinWithdrawalOrLoanAgeOrYear = dbWithdrawalLoans.First().StartAge;
                    result.MaxWithdrawalOrLoanAgeOrYear = dbWithdrawalLoans.Last().EndAge;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the plan-details option only when the policy has withdrawals or loans and its
        /// metadata yields plan details; otherwise it returns None.
        /// </summary>
        private WithdrawalLoanOption GetCurrentWithdrawalLoanOption(
            Policy policy,
            bool hasWithdrawalsOrLoans
        )
        {
            var metadataHelper = _fendeVanKernel.TryGet<IMetadataHelper>();

            // Reads the "PlanDetails" section of the policy metadata as
            // PlanDetailsMetadataInformation, so the policy must exist for Metadata to be read.
            var basePlanDetails = metadataHelper
                .Cast<PolicyMetadata, PlanDetailsMetadataInformation>(policy.Metadata, "PlanDetails");

            if (basePlanDetails != null && hasWithdrawalsOrLoans)
            {
                // The stored option value is cast directly to the WithdrawalLoanOption enum.
                return (WithdrawalLoanOption)basePlanDetails.WithdrawalLoanOption;
            }

            return WithdrawalLoanOption.None;
        }
    }
}
