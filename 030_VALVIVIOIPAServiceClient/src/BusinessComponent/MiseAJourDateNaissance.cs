using System.Threading.Tasks;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Engines.Adjustment.Rules;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Insureds.Commands;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.Insureds.Commands.Updaters;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using ShortBus;

namespace VALVIVIO.IPA.Service.Client.BusinessComponent
{
    /// <summary>
    /// La date de naissance d'un client (onglet Clients) mise à jour par le noyau, sans la classe
    /// Standard qu'il donne à un assuré juvénile : l'IPA ne la connaît pas (Transcodeur) et l'assuré
    /// garde sa classe IPA, que l'ajustement Insured_BirthDate revoit selon ses protections.
    /// </summary>
    public class MiseAJourDateNaissance : BirthDateUpdater
    {
        public MiseAJourDateNaissance(IMediator mediator, ICurrentInformationService currentInformationService, IDateTool dateTool, IAdjustmentHelper adjustmentHelper, IAdjustmentRulesProvider adjustmentRulesProvider, IUpdaterValueHelper updaterValueHelper, IFendeVanKernel fendeVanKernel)
            : base(mediator, currentInformationService, dateTool, adjustmentHelper, adjustmentRulesProvider, updaterValueHelper, fendeVanKernel)
        {
        }

        public override async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, Insured insuredToUpdate, IFendeVanDbContext dbContext, InsuredUpdaterInformation insuredUpdaterInformation)
        {
            var classe = insuredToUpdate.UwClass;
            var information = await base.Update(command, insuredToUpdate, dbContext, insuredUpdaterInformation);
            insuredToUpdate.UwClass = classe;
            return information;
        }
    }
}
