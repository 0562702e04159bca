using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Commands;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.Insureds.Commands.Updaters;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace VALVIVIO.IPA.Service.Client.BusinessComponent
{
    /// <summary>
    /// Le statut fumeur d'un client (onglet Clients) mis à jour par le noyau, qui remet l'assuré en
    /// classe Standard : l'IPA ne la connaît pas (Transcodeur), et ses classes suivent le statut
    /// (fumeurs ou non-fumeurs réguliers).
    /// </summary>
    public class MiseAJourStatutFumeur : SmokerUpdater
    {
        public MiseAJourStatutFumeur(IUpdaterValueHelper updaterValueHelper, IFendeVanKernel fendeVanKernel)
            : base(updaterValueHelper, fendeVanKernel)
        {
        }

        public override async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, Insured insuredToUpdate, IFendeVanDbContext dbContext, InsuredUpdaterInformation insuredUpdaterInformation)
        {
            var information = await base.Update(command, insuredToUpdate, dbContext, insuredUpdaterInformation);
            insuredToUpdate.UwClass = insuredToUpdate.TobaccoUse ? UnderwritingClassType.RegularIndividualSmoker : UnderwritingClassType.RegularIndividualNonSmoker;
            return information;
        }
    }
}
