/*
 * Computes an available amount for a prospective case transaction. The query's type, subtype,
 * source or destination class and mode pick a calculation key string through a chain of nested
 * switches. That key and a case transaction go to the annuity case transaction helper, and the
 * handler returns the decimal the helper gives. The async path first awaits an
 * IllustrationResponseExistsQuery through the mediator, then loads the policy with its annuities
 * and builds an unsaved case transaction from the first annuity and the query's start age, start
 * year and unit. The sync path reads no database and uses the query's own CaseTransaction. Both
 * paths return zero without calculating when neither start age nor start year is set.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CaseTransactions.Helpers;
using FendeVan.Core.Workflows.Illustration.Queries;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio
{
    /// <summary>
    /// Carries the inputs for both handler paths. The async path reads PolicyId, StartAge,
    /// StartYear and Unit. The sync path reads only StartAge and StartYear for its guard, and uses
    /// CaseTransaction in place of the others. Both paths read Type, SubType, SourceClass,
    /// DestinationClass and CaseTransactionMode to choose the key.
    /// </summary>
    public class GetAvailableAmountQuery : IAsyncRequest<GetAvailableAmountQueryResponse>, IRequest<GetAvailableAmountQueryResponse>
    {
        public int PolicyId { get; set; }
        public int? StartAge { get; set; }
        public int? StartYear { get; set; }
        public CaseTransactionUnit? Unit { get; set; }
        /// <summary>
        /// Non-nullable here, but widened to a nullable value when passed to
        /// GetCalcResponseVariable. Any type other than Transfer, OneTimeWithdrawal or
        /// RecurringWithdrawal yields an empty key.
        /// </summary>
        public CaseTransactionType Type { get; set; }
        public CaseTransactionSubType? SubType { get; set; }
        /// <summary>
        /// Only withdrawals read SourceClass and only transfers read DestinationClass, so the
        /// unused one of the pair is ignored for a given type.
        /// </summary>
        public CaseTransactionClass? SourceClass { get; set; }
        public CaseTransactionClass? DestinationClass { get; set; }
        /// <summary>
        /// Read only by the synchronous Handle, which passes it straight to the helper.
        /// </summary>
        public CaseTransaction CaseTransaction { get; set; }
        public CaseTransactionMode? CaseTransactionMode { get; set; }
    }

    public class GetAvailableAmountQueryResponse : QueryResponse
    {
        public decimal AvailableAmount { get; set; }
    }

    /// <summary>
    /// Both interfaces are implemented, so the same key selection serves mediator requests made
    /// either asynchronously or synchronously.
    /// </summary>
    public class GetAvailableAmountQueryHandler : IAsyncRequestHandler<GetAvailableAmountQuery, GetAvailableAmountQueryResponse>, IRequestHandler<GetAvailableAmountQuery, GetAvailableAmountQueryResponse>
    {
        private readonly IAnnuityCaseTransactionHelper _annuityCaseTransactionHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        public GetAvailableAmountQueryHandler(IAnnuityCaseTransactionHelper annuityCaseTransactionHelper, IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            _annuityCaseTransactionHelper = annuityCaseTransactionHelper;
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<GetAvailableAmountQueryResponse> HandleAsync(GetAvailableAmountQuery query)
        {
            // At least one of StartAge or StartYear must be set. With both null the handler
            // returns 0m before the mediator call or any database read.
            if (!query.StartAge.HasValue && !query.StartYear.HasValue)
            {
                return new GetAvailableAmountQueryResponse { AvailableAmount = 0m };
            }

            // The response value is not used. The call is awaited so that it completes before the
            // policy is loaded.
            await _mediator.RequestAsync<IllustrationResponseExistsQueryResponse>(new IllustrationResponseExistsQuery { PolicyId = query.PolicyId });

            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Common);
            // Annuities is eager-loaded so the next statement can take the first annuity. First
            // throws if the policy has no annuities.
            var policy = await dbContext.Policies.Where(p => p.PolicyId == query.PolicyId).Include(p => p.Annuities).FirstOrDefaultAsync();

            // The transaction is never added to the context, and only Annuity, StartAge, StartYear
            // and Unit are set on it, so those are all the helper sees from the query.
            var temporaryCaseTransaction = new CaseTransaction
            {
                Annuity = policy.Annuities.First(),
                StartAge = query.StartAge,
                StartYear = query.StartYear,
                Unit = query.Unit
            };
            // Example: Type Transfer, SubType TransferOneTime, DestinationClass IncomeClass and
            // mode Percentage give "OUTPUT_Inv_To_Pension_LumpSumPctTransferGuidanceArray".
            var calcKey = GetCalcResponseVariable(query.Type, query.SubType, query.SourceClass, query.DestinationClass, query.CaseTransactionMode);
            var availableAmount = await _annuityCaseTransactionHelper.CalcGetValueForCaseTransactionAsync(temporaryCaseTransaction, calcKey);

            return new GetAvailableAmountQueryResponse { AvailableAmount = availableAmount };
        }

        [Logging]
        public virtual GetAvailableAmountQueryResponse Handle(GetAvailableAmountQuery query)
        {
            if (!query.StartAge.HasValue && !query.StartYear.HasValue)
            {
                return new GetAvailableAmountQueryResponse { AvailableAmount = 0m };
            }

            var calcKey = GetCalcResponseVariable(query.Type, query.SubType, query.SourceClass, query.DestinationClass, query.CaseTransactionMode);
            // PolicyId and Unit are not consulted here. The caller's CaseTransaction is used
            // exactly as supplied.
            var availableAmount = _annuityCaseTransactionHelper.CalcGetValueForCaseTransaction(query.CaseTransaction, calcKey);

            return new GetAvailableAmountQueryResponse { AvailableAmount = availableAmount };
        }

        /// <summary>
        /// Routes on type alone. A null type, or a type with no case, returns an empty string,
        /// which is then passed to the helper like any other key.
        /// </summary>
        private static string GetCalcResponseVariable(CaseTransactionType? type, CaseTransactionSubType? subType, CaseTransactionClass? sourceClass, CaseTransactionClass? destinationClass,
            CaseTransactionMode? caseTransactionMode)
        {
            switch (type)
            {
                case CaseTransactionType.Transfer:
                    return GetCalcResponseVariableForTransfer(subType, destinationClass, caseTransactionMode);
                case CaseTransactionType.OneTimeWithdrawal:
                    return GetCalcResponseVariableForOneTimeWithdrawal(sourceClass);
                case CaseTransactionType.RecurringWithdrawal:
                    return GetCalcResponseVariableForRecurringWithdrawal(sourceClass);
            }
            return string.Empty;
        }

        /// <summary>
        /// TransferRecurring and TransferSpreadOverTime share the recurring keys. Any other or null
        /// subtype gives an empty string.
        /// </summary>
        private static string GetCalcResponseVariableForTransfer(CaseTransactionSubType? subType, CaseTransactionClass? destinationClass, CaseTransactionMode? caseTransactionMode)
        {
            switch (subType)
            {
                case CaseTransactionSubType.TransferOneTime:
                    return GetCalcResponseVariableForLumpSumTransfer(destinationClass, caseTransactionMode);
                case CaseTransactionSubType.TransferRecurring:
                case CaseTransactionSubType.TransferSpreadOverTime:
                    return GetCalcResponseVariableForRecurringTransfer(destinationClass, caseTransactionMode);
            }
            return string.Empty;
        }

        /// <summary>
        /// Only IncomeClass and EstateClass have lump-sum keys, so InvestmentClass gives an empty
        /// string. Within a class, a null or unlisted mode falls through the break to the final
        /// empty string.
        /// </summary>
        private static string GetCalcResponseVariableForLumpSumTransfer(CaseTransactionClass? caseTransactionClass, CaseTransactionMode? caseTransactionMode)
        {
            switch (caseTransactionClass)
            {
                case CaseTransactionClass.IncomeClass:
                    switch (caseTransactionMode)
                    {
                        case CaseTransactionMode.DollarAmount:
                            return "OUTPUT_Inv_To_Pension_LumpSumAmtTransferGuidanceArray";
                        case CaseTransactionMode.Percentage:
                            return "OUTPUT_Inv_To_Pension_LumpSumPctTransferGuidanceArray";
                    }
                    break;
                case CaseTransactionClass.EstateClass:
                    switch (caseTransactionMode)
                    {
                        case CaseTransactionMode.DollarAmount:
                            return "OUTPUT_Inv_To_Estate_LumpSumAmtTransferGuidanceArray";
                        case CaseTransactionMode.Percentage:
                            return "OUTPUT_Inv_To_Estate_LumpSumPctTransferGuidanceArray";
                    }
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Mirrors the lump-sum mapping with Recurring keys, including the empty-string result for
        /// other classes or a null mode.
        /// </summary>
        private static string GetCalcResponseVariableForRecurringTransfer(CaseTransactionClass? caseTransactionClass, CaseTransactionMode? caseTransactionMode)
        {
            switch (caseTransactionClass)
            {
                case CaseTransactionClass.IncomeClass:
                    switch (caseTransactionMode)
                    {
                        case CaseTransactionMode.DollarAmount:
                            return "OUTPUT_Inv_To_Pension_RecurringAmtTransferGuidanceArray";
                        case CaseTransactionMode.Percentage:
                            return "OUTPUT_Inv_To_Pension_RecurringPctTransferGuidanceArray";
                    }
                    break;
                case CaseTransactionClass.EstateClass:
                    switch (caseTransactionMode)
                    {
                        case CaseTransactionMode.DollarAmount:
                            return "OUTPUT_Inv_To_Estate_RecurringAmtTransferGuidanceArray";
                        case CaseTransactionMode.Percentage:
                            return "OUTPUT_Inv_To_Estate_RecurringPctTransferGuidanceArray";
                    }
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// One-time withdrawals accept IncomeClass, InvestmentClass and EstateClass.
        /// InvestmentThenEstate and null give an empty string.
        /// </summary>
        private static string GetCalcResponseVariableForOneTimeWithdrawal(CaseTransactionClass? caseTransactionClass)
        {
            switch (caseTransactionClass)
            {
                case CaseTransactionClass.IncomeClass:
                    return "OUTPUT_Pension_AdHocWithdrawalGuidanceArray";
                case CaseTransactionClass.InvestmentClass:
                    return "OUTPUT_Inv_AdHocWithdrawalGuidanceArray";
                case CaseTransactionClass.EstateClass:
                    return "OUTPUT_Estate_AdHocWithdrawalGuidanceArray";
            }
            return string.Empty;
        }

        /// <summary>
        /// Recurring withdrawals accept InvestmentThenEstate, InvestmentClass and EstateClass. Here
        /// IncomeClass has no key and gives an empty string.
        /// </summary>
        private static string GetCalcResponseVariableForRecurringWithdrawal(CaseTransactionClass? caseTransactionClass)
        {
            switch (caseTransactionClass)
            {
                case CaseTransactionClass.InvestmentThenEstate:
                    return "OUTPUT_InvThenEstate_RecurringWithdrawalGuidanceArray";
                case CaseTransactionClass.InvestmentClass:
                    return "OUTPUT_Inv_RecurringWithdrawalGuidanceArray";
                case CaseTransactionClass.EstateClass:
                    return "OUTPUT_Estate_RecurringWithdrawalGuidanceArray";
            }
            return string.Empty;
        }
    }
}
