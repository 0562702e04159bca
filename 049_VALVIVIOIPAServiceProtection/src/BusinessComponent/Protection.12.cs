using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Threading.Tasks;
using ShortBus;

using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using EntityFramework.Extensions;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Properties;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    /// <summary>
    /// Composant metier des protections.
    /// </summary>
    public partial class Protection : IProtection, IAssure
    {
        /// <summary>
        /// Deletes a coverage with its first-level options and insured persons, then updates the
        /// owning policy. The returned list holds the ids of every coverage removed, including this
        /// one.
        /// </summary>
        public async Task<ReponseService<SupprimerProtectionReponse>> SupprimerProtection(SupprimerProtectionRequete requete)
        {

            var doublonsSupprimes = new List<int>();

            // The policy is reached only through the coverage, so it must be read before the
            // coverage row is deleted in bulk.
            using (var dbContext = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {

                // With lazy loading off, only the graphs named in the Include calls are loaded,
                // and the steps below read nothing else.
                dbContext.Configuration.ProxyCreationEnabled = false;
                dbContext.Configuration.LazyLoadingEnabled = false;

                var protectionEF = await dbContext.IPACoverageEx
                                                .Include(c => c.InsuredCoverages.Select(s => s.Insured.Participant))
                                                .Include(c => c.Policy.Coverages.Select(s => s.InsuredCoverages))
                                                .Include(c => c.Policy.Coverages.Select(s => s.CaseTransactions))
                                                .Include(c => c.ChildCoverages)
                                                .FirstOrDefaultAsync(c => c.CoverageId == requete.ProtectionId);

                // A missing id throws instead of returning an unsuccessful response.
                if (protectionEF == null)
                    throw new ServiceException(Resources.journal_0007);

                // The cast yields null if the policy is not an IPAPolicyEx, and the counter update
                // below would then throw.
                var policePanier = protectionEF.Policy as IPAPolicyEx;

                // Supprimer les options de premier niveau
                doublonsSupprimes.AddRange(await SupprimerOptions(protectionEF, requete.EffectuerNotifications));

                // Supprimer les assurés
                for (var iAssure = protectionEF.InsuredCoverages.Count - 1; iAssure >= 0; iAssure--)
                    doublonsSupprimes.AddRange(await SupprimerAssureSansValidation(protectionEF, protectionEF.InsuredCoverages.ElementAt(iAssure).Insured, requete.command, dbContext));

                // DeleteAsync runs directly in the database, outside the change tracker, so these
                // rows are gone before the context is saved.
                await dbContext.CaseTransactions.Where(ct => ct.CoverageId == protectionEF.CoverageId).DeleteAsync();

                // The counter is changed on the tracked policy and is persisted only by the save
                // further down.
                policePanier.CoveragesCounter--;
                doublonsSupprimes.Add(protectionEF.CoverageId);
                // The coverage row is removed last, after its transactions and the rows handled by
                // the helpers above.
                await dbContext.Coverages.Where(w => w.CoverageId == protectionEF.CoverageId).DeleteAsync();

                // Participation is reset only once the coverage is gone, so it is rebuilt from the
                // coverages that remain.
                await ReinitialiserParticipation(policePanier);

                _policeWF.RendrePlateformeObsolete(policePanier, dbContext);

                // This saves the tracked changes, including the counter decrement, and invalidates
                // the policy's calculations.
                await _policeWF.InvaliderCalculsEtSauvegarder(policePanier, dbContext, requete.EffectuerNotifications);

                if (requete.EffectuerNotifications)
                    await _mediateur.NotifyAsync(new EntityAddedOrRemovedNotification()
                    {
                        EntityType = EntityType.Protection,
                        ConnectionId = requete.command.ConnectionId,
                        PortfolioId = policePanier.PortfolioId,
                        PolicyId = policePanier.PolicyId,
                        ActionType = CommandActionType.Supprimer,
                        EntityId = requete.ProtectionId,
                        EntityAddRemoveType = EntityAddRemoveType.Remove
                    });
            }

            var reponse = new ReponseService<SupprimerProtectionReponse>()
            {
                EstSucces = true,
                Donnees = new SupprimerProtectionReponse()
                {
                    ProtectionsSupprimeesIds = doublonsSupprimes
                }
            };

            return reponse;
        }
        /// <summary>
        /// Returns the coverage with its insured persons and participants, its age method and the
        /// policy's effective date.
        /// </summary>
        public async Task<ReponseService<Interface.BusinessEntity.Protection>> ObtenirProtection(int protectionId)
        {

            using (var dbContext = _dbContextFactory.Get(SchemaName.IPA))
            {
                var protectionEF = (IPACoverageEx)await dbContext.Coverages
                    .Include(ic => ic.InsuredCoverages.Select(i => i.Insured).Select(p => p.Participant))
                    .Include(ct => ct.CaseTransactions).FirstOrDefaultAsync(c => c.CoverageId == protectionId).ConfigureAwait(false);

                if (protectionEF == null)
                    throw new ServiceException(Resources.journal_0007);

                // The date is read in a separate query because the coverage query does not include
                // the policy.
                var dateEffetPolice = await dbContext.Policies.Where(p => p.PolicyId == protectionEF.PolicyId).Select(p => p.EffectiveDate).FirstOrDefaultAsync();
                var methodeCalculAge = _methodeCalculAge.ObtenirMethode(protectionEF);

                var reponse = new ReponseService<Interface.BusinessEntity.Protection>()
                {
                    EstSucces = true,
                    Donnees = _assembleurProtection.AssemblerProtection(protectionEF, methodeCalculAge, dateEffetPolice)
                };

                return reponse;
            }
        }
    }
}
