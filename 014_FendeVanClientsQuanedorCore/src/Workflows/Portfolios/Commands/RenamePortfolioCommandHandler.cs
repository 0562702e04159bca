/*
 * Renames a portfolio in the database schema named by the command and reports the outcome in a
 * response that always carries the portfolio id. A missing portfolio ends the call with one error
 * message and no validation; otherwise the new name is set on the tracked entity, validated, and
 * saved only if validation returns nothing.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Rules;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands
{
    /// <summary>
    /// Renames a portfolio in the given schema; the new name is validated with the portfolio's
    /// save rule set and stored only when no message comes back.
    /// </summary>
    [Bind]
    public class RenamePortfolioCommandHandler : IAsyncRequestHandler<RenamePortfolioCommand, RenamePortfolioCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IIPAValidationHelper _validationHelper;

        public RenamePortfolioCommandHandler(IFendeVanDbContextFactory dbContextFactory, IIPAValidationHelper validationHelper)
        {
            _dbContextFactory = dbContextFactory;
            _validationHelper = validationHelper;
        }

        public async Task<RenamePortfolioCommandResponse> HandleAsync(RenamePortfolioCommand command)
        {
            var commandResponse = new RenamePortfolioCommandResponse { PortfolioId = command.PortfolioId };
            // The context comes from the command's SourceSchema, so both the lookup and the save
            // use that schema.
            var contexteBD = _dbContextFactory.Get(command.SourceSchema);

            var portfolio = await contexteBD.Portfolios.FirstOrDefaultAsync(p => p.PortfolioId == command.PortfolioId);
            if (portfolio == null)
            {
                commandResponse.Messages.Add(new Message("journal_004", MessageSeverity.Error, "Identifiant du portfolio en cours de traitement est invalide"));
                return commandResponse;
            }

            // The name is set before validation so the rule set sees the new value; when
            // validation fails the entity keeps the change in memory, but SaveChangesAsync is
            // never called.
            portfolio.Name = command.Name;

            // The portfolio is validated as EntityType.Case with one rule set only.
            commandResponse.ValidationMessages.AddRange(await _validationHelper.ValidateEntityAsync(portfolio, EntityType.Case, new[] { RuleSetType.PortFolioHasDescriptionValueSave }));
            if (!commandResponse.ValidationMessages.Any())
            {
                await contexteBD.SaveChangesAsync();
            }

            return commandResponse;
        }
    }
}
