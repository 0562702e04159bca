/*
 * Removes the links between an insured and its annuities through an async entry point and a sync
 * one. Both are registered under the TalbeRio binding name and follow identical steps. Each loads
 * the insured and returns an ErrorReadingInsured message if it is not found. Otherwise it detaches
 * every InsuredAnnuity whose Annuity is set, both from that annuity's collection and from the
 * context. The insured row itself is left in place.
 */
using System.Collections.Generic;
using ShortBus;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using System.Linq;
using FendeVan.Core.Models;
using Quartz;
using System.Web;
using System.Data.Entity;
using System.Threading.Tasks;
using System;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using AutoMapper;
using FendeVan.Shared.Workflows.Common;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Insureds.Commands.TalbeRio
{
    [Bind("TalbeRio")]
    public class DeleteInsuredCascadeCommandHandler : IAsyncRequestHandler<DeleteInsuredCascadeCommand, CommandResponse>, IRequestHandler<DeleteInsuredCascadeCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public DeleteInsuredCascadeCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public async Task<CommandResponse> HandleAsync(DeleteInsuredCascadeCommand command)
        {
            CommandResponse commandResponse = new CommandResponse();
            var dbContext = _dbContextFactory.Get(SchemaName.DEFAULT);

            // FirstOrDefaultAsync yields null rather than throwing when the id is unknown, and the
            // check below turns that null into an error message.
            Insured insured = await dbContext.Insureds.FirstOrDefaultAsync(i => i.InsuredId == command.InsuredId);

            if (insured == null)
            {
                commandResponse.Messages.Add(new Core.Models.Messages.Message("ErrorReadingInsured", Core.Models.Messages.MessageSeverity.Error));
                return commandResponse;
            }
            // ToList copies the links first, so removing items inside the loop does not change the
            // sequence being enumerated; links with a null Annuity are skipped and kept.
            foreach (var insuredAnnuity in insured.InsuredAnnuities.ToList().Where(insuredAnnuity => insuredAnnuity.Annuity != null))
            {
                insuredAnnuity.Annuity.InsuredAnnuities.Remove(insuredAnnuity);
                dbContext.InsuredAnnuities.Remove(insuredAnnuity);
                // Saving once per link means that, if a later save fails, the links removed before
                // it are already stored.
                await dbContext.SaveChangesAsync();
            }
            return commandResponse;
        }


        [Logging]
        public CommandResponse Handle(DeleteInsuredCascadeCommand command)
        {
            CommandResponse commandResponse = new CommandResponse();
            var dbContext = _dbContextFactory.Get(SchemaName.DEFAULT);

            Insured insured = dbContext.Insureds.FirstOrDefault(i => i.InsuredId == command.InsuredId);

            if (insured == null)
            {
                commandResponse.Messages.Add(new Core.Models.Messages.Message("ErrorReadingInsured", Core.Models.Messages.MessageSeverity.Error));
                return commandResponse;
            }
            foreach (var insuredAnnuity in insured.InsuredAnnuities.ToList().Where(insuredAnnuity => insuredAnnuity.Annuity != null))
            {
                insuredAnnuity.Annuity.InsuredAnnuities.Remove(insuredAnnuity);
                dbContext.InsuredAnnuities.Remove(insuredAnnuity);
                dbContext.SaveChanges();
            }

            return commandResponse;
        }
    }
}
