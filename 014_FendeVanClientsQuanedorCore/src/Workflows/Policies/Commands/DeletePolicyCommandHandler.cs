/*
 * Removes every row tied to one policy id from a portfolio database context, using set-based
 * deletes that run in the database without loading entities. Child tables whose filters reach the
 * policy through a parent row are cleared first, then the parent tables, then the extra tables of
 * whichever IPA context type is in use. The policy's extension row is read before the policy row
 * goes, because its optional ids point at further rows removed last.
 */
using EntityFramework.Extensions;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Commands;
using ShortBus;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands
{
    public class DeletePolicyCommandHandler : IAsyncRequestHandler<DeletePolicyCommand, DeletePolicyCommandResponse>
    {
        // dependency injection
        private readonly IPersistenceHelper _persistenceHelper;

        public DeletePolicyCommandHandler(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        /// <summary>
        /// Each delete is awaited before the next starts, so the order below is the order in which
        /// they reach the database; an exception stops the sequence and propagates.
        /// </summary>
        public async Task<DeletePolicyCommandResponse> HandleAsync(DeletePolicyCommand command)
        {
            // initialize the response
            var commandResponse = new DeletePolicyCommandResponse();
            var policyId = command.PolicyId;
            // A context carried by the command is used as is; only when it is null does the helper
            // build one for the command's SourceSchema.
            IFendeVanPortfolioDbContext dbContext = command.SourceDbContext ?? _persistenceHelper.GetFendeVanPortfolioDbContext(command.SourceSchema);
            
            // These filters reach the policy through a parent row such as an insured, coverage,
            // graph, report or document definition, so they must run while those parents still
            // exist, or they would match nothing.
            await dbContext.InsuredCoverages.Where(x => x.Insured.PolicyId == policyId).DeleteAsync();
            // The second pass catches link rows whose coverage belongs to this policy even when
            // their insured does not.
            await dbContext.InsuredCoverages.Where(x => x.Coverage.PolicyId == policyId).DeleteAsync();
            await dbContext.CaseTransactions.Where(x => x.Coverage.PolicyId == policyId || x.PolicyId == policyId).DeleteAsync();
            await dbContext.GraphGraphOptions.Where(x => x.Graph.Coverage.PolicyId == policyId || x.Graph.PolicyId == policyId).DeleteAsync();
            await dbContext.Graphs.Where(x => x.Coverage.PolicyId == policyId || x.PolicyId == policyId).DeleteAsync();
            await dbContext.ReportFiles.Where(x => x.Report.PolicyId == policyId).DeleteAsync();
            await dbContext.ReportReportOptions.Where(x => x.Report.PolicyId == policyId).DeleteAsync();
            await dbContext.XmlDocumentDatas.Where(x => x.XmlDocumentDef.PolicyId == policyId).DeleteAsync();
            await dbContext.BinaryDocumentDatas.Where(x => x.BinaryDocumentDef.PolicyId == policyId).DeleteAsync();
            
            // Parent tables are removed only after every row found through them by navigation is
            // gone.
            await dbContext.Reports.Where(x => x.PolicyId == policyId).DeleteAsync();
            await dbContext.Insureds.Where(x => x.PolicyId == policyId).DeleteAsync();
            await dbContext.Coverages.Where(x => x.PolicyId == policyId).DeleteAsync();
            await dbContext.XmlDocumentDefs.Where(x => x.PolicyId == policyId).DeleteAsync();
            await dbContext.BinaryDocumentDefs.Where(x => x.PolicyId == policyId).DeleteAsync();

            // A context implementing the common interface takes this branch, so the snapshot
            // branch runs only when it does not; the snapshot context keeps document propositions
            // in a differently named set.
            var dbContextCommon = dbContext as IPAFendeVanDbContext;
            if (dbContextCommon != null)
            {
                await dbContextCommon.IPAEntreprise.Where(x => x.IPA_PolicyId == policyId).DeleteAsync();
                await dbContextCommon.IPAPlacement.Where(x => x.IdPolice == policyId).DeleteAsync();
                await dbContextCommon.IPAProjectionPerso.Where(x => x.PoliceId == policyId).DeleteAsync();
                await dbContextCommon.IPADocumentProposition.Where(x => x.PolicyId == policyId).DeleteAsync();
            }
            else
            {
                var dbContextSnapshot = dbContext as IPASnapshotDbContext;
                if (dbContextSnapshot != null)
                {
                    await dbContextSnapshot.IPAEntreprise.Where(x => x.IPA_PolicyId == policyId).DeleteAsync();
                    await dbContextSnapshot.IPAPlacement.Where(x => x.IdPolice == policyId).DeleteAsync();
                    await dbContextSnapshot.IPAProjectionPerso.Where(x => x.PoliceId == policyId).DeleteAsync();
                    await dbContextSnapshot.IEBT2010_DocumentProposition.Where(x => x.PolicyId == policyId).DeleteAsync();
                }
            }
            
            var dbsetIPAPolicyEx = dbContext.DbSet<IPAPolicyEx>();
            // First throws when no extension row matches, and then the Policies delete below does
            // not run.
            var police = dbsetIPAPolicyEx.Where(x => x.PolicyId == policyId).First();
            await dbContext.Policies.Where(x => x.PolicyId == policyId).DeleteAsync();

            //-------------------------------------------------------------------------
            // Suppression des informations supplémentaires de la police
            //-------------------------------------------------------------------------
            if (police.IdRenseignementProfessionnel.HasValue)
            {
                var dbset = dbContext.DbSet<RenseignementProfessionnel>();
                await dbset.Where(x => x.IdRenseignementProfessionnel == police.IdRenseignementProfessionnel.Value).DeleteAsync();
            }
            if (police.IdReferenceAppariement.HasValue)
            {
                var dbset = dbContext.DbSet<IPAReferenceAppariement>();
                await dbset.Where(x => x.IdReferenceAppariement == police.IdReferenceAppariement.Value).DeleteAsync();
            }
            if (police.IdEpargne.HasValue)
            {
                // These rows reference the savings row through IPA_EpargneId, so they are deleted
                // before it.
                var dbsetRetrait = dbContext.DbSet<IPAVersementRetrait>();
                await dbsetRetrait.Where(x => x.IPA_EpargneId == police.IdEpargne.Value).DeleteAsync();

                var dbsetEpargne = dbContext.DbSet<IPAEpargne>();
                await dbsetEpargne.Where(x => x.IdEpargne == police.IdEpargne.Value).DeleteAsync();
            }
            if (police.IdParticipation.HasValue)
            {
                var dbsetParticipation = dbContext.DbSet<IPAParticipation>();
                await dbsetParticipation.Where(x => x.IdParticipation == police.IdParticipation.Value).DeleteAsync();
            }

            // Reached only when every delete above completed without throwing.
            commandResponse.Success = true;
            return commandResponse;
        }
    }
}
