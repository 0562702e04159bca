/*
 * Moves a policy's annuity transactions forward so none is left in a past year. It loads the
 * transactions whose annuity belongs to the policy. If any starts before the current UTC year, it
 * updates all of them and saves once. Year-unit bounds in the past are raised to the current year.
 * Age-unit bounds in the past are reset to the reference annuitant's current age. The return value
 * tells the caller whether anything was saved.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Transactions.Commands.Helpers
{
    [Bind]
    public class UpdateTransactionsFromLastYearHelper : IUpdateTransactionsFromLastYearHelper
    {
        private readonly IDateTool _dateTool;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;
        private readonly IDateTimeHelper _dateTimeHelper;

        public UpdateTransactionsFromLastYearHelper(IDateTool dateTool, 
            ICurrentInformationService currentInformationService,
            IFendeVanDbContextFactory fendeVanDbContextFactory,
            IDateTimeHelper dateTimeHelper)
        {
            _dateTool = dateTool;
            _currentInformationService = currentInformationService;
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
            _dateTimeHelper = dateTimeHelper;
        }

        public async Task<bool> Update(int policyId, IFendeVanDbContext dbContext = null)
        {
            // Callers may pass their own context to share a unit of work; otherwise one is
            // obtained from the factory for the FendeVan schema.
            if (dbContext == null)
            {
                dbContext = _fendeVanDbContextFactory.Get(SchemaName.FendeVan);
            }

            // Transactions are matched through Annuity.PolicyId, so transactions without an
            // annuity are not loaded.
            var transactions = await dbContext.Transactions.Where(c => c.Annuity.PolicyId == policyId).ToListAsync();

            // An empty list also passes All, so nothing is saved and false is returned.
            if (transactions.All(ct => ct.GetStartYear() >= _dateTimeHelper.GetUtcNow().Year))
            {
                return false;
            }

            // Once any transaction is in the past, every loaded transaction goes through the
            // update; already-current ones keep their values.
            foreach (Transaction transaction in transactions)
            {
                UpdateTransaction(transaction);
            }

            // A single save commits all changes from the loop.
            await dbContext.SaveChangesAsync();

            return true;
        }

        private void UpdateTransaction(Transaction transaction)
        {
            // First throws if the policy has no insured for which IsReferenceAnnuitant is true.
            var insured = transaction.Annuity.Policy.Insureds.First(i => i.IsReferenceAnnuitant());

            if (transaction.Unit == TransactionUnit.Year)
            {
                // A Year-unit start or end that GetStartYear or GetEndYear places before the
                // current UTC year becomes the current year; later values stay as they are.
                transaction.StartYear = transaction.GetStartYear() < _dateTimeHelper.GetUtcNow().Year ? _dateTimeHelper.GetUtcNow().Year : (int?)transaction.StartYear;
                transaction.EndYear = transaction.GetEndYear() < _dateTimeHelper.GetUtcNow().Year ? _dateTimeHelper.GetUtcNow().Year : (int?)transaction.EndYear;
            }

            AgeCalculationMethod ageCalculationMethod = _currentInformationService.GetAgeCalculationMethod();
            // A missing calculated birth date falls back to the type's default value before the
            // age is computed.
            var calculatedDateOfBirth = insured.CalculatedDateOfBirth().GetValueOrDefault();

            // An Age-unit start in the past becomes the insured's age now, computed with the
            // configured age calculation method.
            if (transaction.Unit == TransactionUnit.Age && transaction.GetStartYear() < _dateTimeHelper.GetUtcNow().Year)
            {
                transaction.StartAge = _dateTool.GetAge(ageCalculationMethod, calculatedDateOfBirth, _dateTimeHelper.GetUtcNow());
            }

            // The end age gets the same treatment independently, so start and end can both end up
            // as today's age.
            if (transaction.Unit == TransactionUnit.Age && transaction.GetEndYear() < _dateTimeHelper.GetUtcNow().Year)
            {
                transaction.EndAge = _dateTool.GetAge(ageCalculationMethod, calculatedDateOfBirth, _dateTimeHelper.GetUtcNow());
            }
        }
    }
}
