/*
 * Renames a portfolio in the Snapshot schema. The portfolio is loaded, given the new name,
 * validated with the PortfolioSave rules, and saved only if validation produced no messages. An
 * unknown id returns one error message instead.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    [Bind]
    public class UpdatePortfolioNameCommandHandler : IAsyncRequestHandler<UpdatePortfolioNameCommand, CommandResponseWithValidation>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IValidationHelper _validationHelper;

        public UpdatePortfolioNameCommandHandler(IFendeVanDbContextFactory dbContextFactory, IValidationHelper validationHelper)
        {
            _dbContextFactory = dbContextFactory;
            _validationHelper = validationHelper;
        }

        public async Task<CommandResponseWithValidation> HandleAsync(UpdatePortfolioNameCommand request)
        {
            var dbContext = _dbContextFactory.Get<ISnapshotDbContext>();
            var response = new CommandResponseWithValidation();

            Portfolio portfolio = await dbContext.Portfolios.FirstOrDefaultAsync(p => p.PortfolioId == request.PortfolioId);
            // No portfolio with that id yields the UpdatePortfolioCommand_InvalidId error, tagged
            // with EntityType.Case, and nothing is changed.
            if (portfolio == null)
            {
                var invalidNameValidationMessage = new ValidationMessage
                {
                    EntityId = request.PortfolioId,
                    EntityType = EntityType.Case,
                    Key = "UpdatePortfolioCommand_InvalidId",
                    Type = ValidationMessageType.Error
                };

                response.ValidationMessages.Add(invalidNameValidationMessage);

                return response;
            }

            // The name is set before validation because the rules run on the entity itself. It is
            // only written to the database below.
            portfolio.Name = request.Name;

            response.ValidationMessages.AddRange(await _validationHelper.ValidateEntityAsync(portfolio, EntityType.Portfolio, "PortfolioSave"));

            // Any message, whatever its type, blocks the save. The stored name then stays
            // unchanged while the loaded entity keeps the new one.
            if (!response.ValidationMessages.Any())
            {
                await dbContext.SaveChangesAsync(false);
            }

            return response;
        }
    }
}
