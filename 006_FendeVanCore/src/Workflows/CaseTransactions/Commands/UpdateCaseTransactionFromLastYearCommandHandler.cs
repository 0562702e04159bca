/*
 * Moves a case transaction's time span so that it no longer starts or ends in a past year.
 * Year-based spans are raised to the current UTC year. Age-based spans that begin or end in the
 * past get the reference annuitant's current age for that bound. The transaction is read from and
 * saved back to the schema named by the command, with a single save at the end.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.CaseTransactions.Extensions;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Insureds.Extensions;
using ShortBus;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    public class UpdateCaseTransactionFromLastYearCommandHandler : IAsyncRequestHandler<UpdateCaseTransactionFromLastYearCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDateTool _dateTool;
        private readonly ICurrentInformationService _currentInformationService;

        public UpdateCaseTransactionFromLastYearCommandHandler(IFendeVanDbContextFactory dbContextFactory, IDateTool dateTool, ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _dateTool = dateTool;
            _currentInformationService = currentInformationService;
        }

        public async Task<CommandResponse> HandleAsync(UpdateCaseTransactionFromLastYearCommand command)
        {
            var dbContext = _dbContextFactory.Get(command.SourceSchema);

            // The transaction with the given id is expected to exist, as is a reference annuitant
            // on its policy; the lines below dereference both.
            var caseTransaction = await dbContext.CaseTransactions.FirstOrDefaultAsync(c => c.CaseTransactionId == command.CaseTransactionId);

            var referenceAnnuitant = caseTransaction.Annuity.Policy.Insureds.First(i => i.IsReferenceAnnuitant());

            // With current year Y, a span from Y-2 to Y-1 becomes Y to Y, while a span from Y-2 to
            // Y+3 becomes Y to Y+3.
            if (caseTransaction.Unit == CaseTransactionUnit.Year)
            {
                //first year has to be actual year
                if (caseTransaction.GetStartYear() < DateTime.UtcNow.Year)
                {
                    caseTransaction.StartYear = DateTime.UtcNow.Year;
                }
                //last year has to be actual year or after actual year
                caseTransaction.EndYear = caseTransaction.GetEndYear() < DateTime.UtcNow.Year ? DateTime.UtcNow.Year : caseTransaction.EndYear;
            }

            // For age spans the check uses the year that GetStartYear reports; when it lies in the
            // past, StartAge becomes the annuitant's age today under the product's age calculation
            // method.
            if (caseTransaction.Unit == CaseTransactionUnit.Age &&
                caseTransaction.GetStartYear() < DateTime.UtcNow.Year)
            {
                var ageCalculationMethod = _currentInformationService.GetAgeCalculationMethod();

                caseTransaction.StartAge =
                    _dateTool.GetAge(ageCalculationMethod,
                        referenceAnnuitant.CalculatedDateOfBirth().Value, DateTime.UtcNow);
            }

            // The end is checked separately from the start; when its year lies in the past, EndAge
            // gets the annuitant's current age, computed the same way.
            if (caseTransaction.Unit == CaseTransactionUnit.Age && caseTransaction.GetEndYear() < DateTime.UtcNow.Year)
            {
                var ageCalculationMethod = _currentInformationService.GetAgeCalculationMethod();

                caseTransaction.EndAge = _dateTool.GetAge(ageCalculationMethod,
                    referenceAnnuitant.CalculatedDateOfBirth().Value, DateTime.UtcNow);
            }

            await dbContext.SaveChangesAsync();

            return new CommandResponse();
        }
    }
}
