/*
 * Resets the graph option values of every graph on an annuity to the values in the current policy
 * product configuration. The handler loads the annuity and takes the option list from the first
 * annuity of the first insured in that configuration. It writes each configured value into the
 * matching option of every graph. Then it saves once at the end.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Data.Entity;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Graphs.Commands
{
    public class ResetAllGraphGraphOptionCommand : IAsyncRequest<CommandResponse>
    {
        public int AnnuityId { get; set; }
    }

    [Bind]
    public class ResetAllGraphGraphOptionCommandHandler : IAsyncRequestHandler<ResetAllGraphGraphOptionCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        public ResetAllGraphGraphOptionCommandHandler(IFendeVanDbContextFactory dbContextFactory, 
        ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
        }

        [Logging]
        public async Task<CommandResponse> HandleAsync(ResetAllGraphGraphOptionCommand command)
        {
            var dbContext = _dbContextFactory.Get();
            var annuity = await dbContext.Annuities
                                        .Where(a => a.AnnuityId == command.AnnuityId)
                                        .FirstOrDefaultAsync();
            // Each FirstOrDefault returns null on an empty list, and the next member access then
            // throws. So the configuration must hold at least one insured with at least one
            // annuity.
            var allGraphGraphOptions = _currentInformationService.GetPolicyProductConfiguration()
                                                        .InitializeInsuredsList
                                                        .FirstOrDefault()
                                                        .AnnuitiesList
                                                        .FirstOrDefault()
                                                        .GraphGraphOptionList;
            foreach (var graphGraphOption in allGraphGraphOptions)
            {
                // When the configured list is not empty, an unknown AnnuityId throws here because
                // annuity is null. First also throws when any graph has no option with the
                // configured GraphOptionId.
                foreach (var option in annuity.Graphs.Select(graph => graph.GraphGraphOptions.First(opt => opt.GraphOptionId == graphGraphOption.GraphOptionId)))
                {
                    option.Value = graphGraphOption.Value;
                }
            }
            // A single save covers all graphs and options, so all changes are written in one call.
            await dbContext.SaveChangesAsync();
            return new CommandResponse();
        }
    }
}
