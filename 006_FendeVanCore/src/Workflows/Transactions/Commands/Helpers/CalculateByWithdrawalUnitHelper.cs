/*
 * Rewrites a withdrawal transaction's bounds between ages and policy years, using the first
 * insured's effective age as the offset. For unit Year, start and end ages become years (with a
 * floor of 2) and the ages are cleared. For unit Age, years become ages and the years are cleared.
 * The transaction is changed in place and the same instance is returned.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Tools.Interfaces;
using System.Linq;

namespace FendeVan.Core.Workflows.Transactions.Commands.Helpers
{
    [Bind]
    public class CalculateByWithdrawalUnitHelper : ICalculateByWithdrawalUnitHelper
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IDateTool _dateTool;

        public CalculateByWithdrawalUnitHelper(ICurrentInformationService currentInformationService, IDateTool dateTool)
        {
            _currentInformationService = currentInformationService;
            _dateTool = dateTool;
        }

        public Transaction CalculateByWithdrawalUnit(Transaction transaction, Policy policy)
        {
            // Enumerable.First throws if the policy has no insureds.
            var insured = policy.Insureds.First();
            // A missing effective age counts as 0, so converted values equal the raw ages or
            // years.
            var age = insured.EffectiveAge(_currentInformationService.GetAgeCalculationMethod(), _dateTool) ?? 0;

            // Any other unit leaves the transaction untouched.
            switch (transaction.Unit)
            {
                case TransactionUnit.Year:
                    ConvertWithdrawalToYear(transaction, age);
                    break;
                case TransactionUnit.Age:
                    ConvertWithdrawalToAge(transaction, age);
                    break;
            }

            return transaction;
        }

        private void ConvertWithdrawalToYear(Transaction withdrawal, int insuredAge)
        {
            withdrawal.StartYear = GetYearFromAge(withdrawal.StartAge, insuredAge);
            withdrawal.EndYear = GetYearFromAge(withdrawal.EndAge, insuredAge);

            withdrawal.StartAge = null;
            withdrawal.EndAge = null;
        }

        private void ConvertWithdrawalToAge(Transaction withdrawal, int insuredAge)
        {
            withdrawal.StartAge = GetAgeFromYear(withdrawal.StartYear, insuredAge);
            withdrawal.EndAge = GetAgeFromYear(withdrawal.EndYear, insuredAge);

            withdrawal.StartYear = null;
            withdrawal.EndYear = null;
        }
        private int? GetYearFromAge(int? age, int insuredAge)
        {
            if (!age.HasValue)
            {
                return null;
            }

            int? year = age - insuredAge;

            // Years below 2 are raised to 2. With insured age 40, age 41 gives 1, which is raised
            // to 2; age 55 gives 15.
            return year < 2 ? 2 as int? : year;
        }

        /// <summary>
        /// Despite its name, the "age" parameter receives a year here.
        /// </summary>
        private int? GetAgeFromYear(int? age, int insuredAge)
        {
            if (!age.HasValue)
            {
                return null;
            }

            // No floor applies in this direction; with insured age 40, year 10 gives 50. A null
            // year stays null.
            return age + insuredAge;
        }
    }
}
