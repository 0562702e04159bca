using AutoMapper.QueryableExtensions;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Protection.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Requete;
using FluentValidation.Internal;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Workflows.Coverages.Notifications;
using FendeVan.Core.Workflows.Validation;
using FendeVan.Core.Workflows.Validation.Common;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using VALVIVIO.IPA.Service.Protection.Properties;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Common.Notifications;
using System;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public partial class Protection : Interface.BusinessComponent.IProtection, Interface.BusinessComponent.IAssure
    {
        /// <summary>
        /// Removes the insured's riders that are no longer eligible and returns the ids of every
        /// coverage deleted, children included. The removals are only marked on contextDB; saving
        /// is left to the caller.
        /// </summary>
        public async Task<List<int>> AjusterGarantiesSurAssure(FendeVan.Core.Models.Insured assure, UpdateCoverageCommand command, IIPAFendeVanDbContext contextDB)
        {
            var garantiesSupprimees = new List<int>();
            var garantiesAdmissibles = await _serviceGarantie.ObtenirGaranties(new Interface.BusinessEntity.Requete.ObtenirGarantiesRequete { PoliceId = assure.PolicyId });
            // Only option coverages (riders) on which this insured appears are candidates; basic
            // coverages are never removed here.
            var garantiesAssure = assure.Policy.Coverages.Where(c => c.InsuredCoverages.Any(ic => ic.InsuredId == assure.InsuredId) && c.CoverageType == CoverageType.Option).ToList();
            // Product codes of the options already held by this insured, as reported by the
            // coverage service.
            var productCodesInsured = garantiesAdmissibles.Donnees.CovOptions.Where(w => w.Insureds.Any(a => a.InsuredId == assure.InsuredId)).Select(s => s.ProductCode).ToList();
            // Of those held codes, keeps the ones still listed as applicable. A held rider whose
            // code is missing from ApplicableCovOptions is no longer eligible.
            var garantiesAdmissiblePourAssureASupprimer = garantiesAdmissibles.Donnees.ApplicableCovOptions.Where(w => productCodesInsured.Contains(w.ProductCode)).ToList();
            var productCodesAdmissibles = new HashSet<CoverageProductCode>(garantiesAdmissiblePourAssureASupprimer.Select(x => x.ProductCode));
            // Example: the insured holds riders A, B and C, and only A and C are still applicable,
            // so only B is removed.
            var garantiesASupprimer = garantiesAssure.Where(x => !productCodesAdmissibles.Contains(x.ProductCode)).ToList();

            // Walks the insured's options from last to first, so riders are removed in reverse
            // order of the list built before any removal.
            for (int i = garantiesAssure.Count - 1; i >= 0; i--)
            {
                if (garantiesASupprimer.Contains(garantiesAssure.ElementAt(i)))
                {
                    // Looks the coverage up again in the policy's collection so the removal acts
                    // on the tracked entity, not the filtered copy.
                    Coverage garantie = assure.Policy.Coverages.First(x => x.CoverageId == garantiesAssure.ElementAt(i).CoverageId);
                    // A parent whose only child is being removed is dropped as a whole;
                    // SupprimerGarantie then removes the child through the parent.
                    if (garantie.ParentCoverage != null && garantie.ParentCoverage.ChildCoverages.Count == 1)
                    {
                        garantie = garantie.ParentCoverage;
                    }
                    garantiesSupprimees.AddRange(SupprimerGarantie(garantie, contextDB));
                }
            }

            return garantiesSupprimees;
        }

        /// <summary>
        /// Removes a coverage with its case transactions, insured links and child coverages, depth
        /// first. Returns the ids removed, children before the parent.
        /// </summary>
        private List<int> SupprimerGarantie(Coverage garantie, IIPAFendeVanDbContext contexteDB)
        {
            var garantiesSupprimees = new List<int>();
            // Each loop takes First() until the collection is empty. Removing the entity from the
            // context also takes it out of the navigation collection, so the loop ends. If it were
            // not taken out, the loop would never end.
            while (garantie.CaseTransactions.Any())
            {
                contexteDB.CaseTransactions.Remove(garantie.CaseTransactions.First());
            }
            while (garantie.InsuredCoverages.Any())
            {
                contexteDB.InsuredCoverages.Remove(garantie.InsuredCoverages.First());
            }
            // Dependents are removed before the coverage itself so that nothing is left pointing
            // at a deleted coverage.
            while (garantie.ChildCoverages.Any())
            {
                var childCoverage = garantie.ChildCoverages.First();
                garantiesSupprimees.AddRange(SupprimerGarantie(childCoverage, contexteDB));
            }
            contexteDB.Coverages.Remove(garantie);
            // The id is read after Remove; it still holds the key value until the changes are
            // saved.
            garantiesSupprimees.Add(garantie.CoverageId);
            return garantiesSupprimees;
        }

        /// <summary>
        /// Lists an insured's coverages of the requested type, each with its age-calculation
        /// method, as of the policy effective date.
        /// </summary>
        public ReponseService<IEnumerable<Interface.BusinessEntity.Protection>> ObtenirProtectionsAssure(IObtenirProtectionsAssureRequete requete)
        {
            using (var contextDB = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                // Proxies and lazy loading are off, so only CaseTransactions and Policy, which are
                // included, are filled on each coverage.
                contextDB.Configuration.ProxyCreationEnabled = false;
                contextDB.Configuration.LazyLoadingEnabled = false;
                var coverages = contextDB.IPAInsuredCoverageEx
                    .Where(i => i.InsuredId == requete.InsuredId && i.Coverage.CoverageType == requete.CoverageType)
                    .Select(s => s.Coverage)
                    .Include(i => i.CaseTransactions)
                    .Include(i => i.Policy)
                    .OfType<IPACoverageEx>().ToList();

                // If no policy matches, FirstOrDefault yields the default value of the date type.
                var policyEffectiveDate = contextDB.Policies
                    .Where(p => p.PolicyId == requete.PolicyId)
                    .Select(p => p.EffectiveDate)
                    .FirstOrDefault();

                // ToDictionary throws if the same coverage id comes up twice, for example when the
                // insured has two links to one coverage.
                var methodesCalculAge = coverages.ToDictionary(coverage => coverage.CoverageId, coverage => _methodeCalculAge.ObtenirMethode(coverage));

                return new ReponseService<IEnumerable<Interface.BusinessEntity.Protection>>
                {
                    EstSucces = true,
                    Donnees = _assembleurProtection.AssemblerProtections(coverages, methodesCalculAge, policyEffectiveDate)
                };
            }
        }

        /// <summary>
        /// Counts only basic coverages on the policy; options are excluded, and an unknown policy
        /// gives 0.
        /// </summary>
        public ReponseService<int> ObtenirNombreProtectionsSurPolice(int policeId)
        {
            using (var contextDB = _dbContextFactory.Get(SchemaName.IPA))
            {
                return new ReponseService<int>
                {
                    EstSucces = true,
                    Donnees = contextDB.Coverages.Count(c => c.PolicyId == policeId && c.CoverageType == CoverageType.Basic)
                };
            }
        }

        /// <summary>
        /// Moves a coverage from assureRetireId to assureAjouteId, then removes the old insured's
        /// riders that are no longer eligible, revalidates the face amount, invalidates
        /// calculations and notifies listeners.
        /// </summary>
        public async Task<ReponseService> RemplacerAssure(int policeId, int protectionId, int assureRetireId, int assureAjouteId, UpdateCoverageCommand command)
        {
           
            var notificationsEntity = new List<EntityAddedOrRemovedNotification>();
            var adjustmentMessages = new List<ValidationMessage>();
            using (var contexteBD = _dbContextFactory.Get(SchemaName.IPA) as FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IPAFendeVanDbContext)
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // Loads the whole graph in one go, because lazy loading is off below and the later
                // steps walk coverages, insured links and insureds.
                var police = await contexteBD.IPAPolicyEx
                                .Include(i => i.Coverages.Select(co => co.CaseTransactions))
                                .Include(i => i.Coverages.Select(co => co.InsuredCoverages.Select(s2 => s2.Insured.Policy)))
                                .Include(i => i.Insureds.Select(s => s.Participant))
                                .Include(i => i.Portfolio)
                                .FirstOrDefaultAsync(f => f.PolicyId == policeId);

                // If no policy matches policeId, police is null and this line throws before the
                // checks below run.
                Coverage protection = police.Coverages.FirstOrDefault(x => x.CoverageId == protectionId);

                if (protection == null)
                {
                    throw new ServiceException(Resources.journal_0007);
                }

                // If the new insured is already on the coverage, a separate handler takes over and
                // no swap is made.
                if (protection.InsuredCoverages.Any(a => a.InsuredId == assureAjouteId))
                {
                    return await GererAjoutMemeAssure(policeId, command, (IPACoverageEx)protection);
                }

                // Throws if the removed insured is not linked to this coverage.
                InsuredCoverage assureAEnlever = protection.InsuredCoverages.First(x => x.InsuredId == assureRetireId);
                Insured assureEF = police.Insureds.FirstOrDefault(x => x.InsuredId == assureAjouteId);
                if (assureEF == null)
                {
                    throw new ServiceException(Resources.journal_0026);
                }
                // The new link is added before the old one is removed, so the coverage keeps at
                // least one insured while the swap is made.
                AjouterNouvelAssure(protectionId, protection, assureAEnlever, assureEF);
                protection.InsuredCoverages.Remove(protection.InsuredCoverages.First(f => f.InsuredId == assureAEnlever.InsuredId));
                // Saved before the riders are adjusted, so that the coverage service reads the new
                // insured links.
                await contexteBD.SaveChangesAsync();

                // Rider eligibility is checked for the insured who was removed, since that insured
                // may have lost the basic coverage that made them eligible.
                await AjusterGarantiesSurAssure(police.Insureds.First(f => f.InsuredId == assureAEnlever.InsuredId), command, contexteBD);

                var requete = new OptionRemplacerAssureRequete
                {
                    ProtectionId = protectionId,
                    PolicyProductCode = police.PolicyProductCode
                };
                await _optionWF.RemplacerAssureOption(requete);

                // Message de validation
                adjustmentMessages.AddRange(_validationHelper.ValidateEntityAsync(protection, EntityType.Coverage, new[] { "Coverage_FaceAmount" }).Result);

                // Notification
                if (notificationsEntity.Any())
                {
                    foreach (var notification in notificationsEntity)
                    {
                        await _mediateur.NotifyAsync(notification);
                    }
                }

                _policeWF.RendrePlateformeObsolete(police, contexteBD);
                await _policeWF.InvaliderCalculsEtSauvegarder(police, contexteBD, true);
                await _protectionWF.DeclencherTraitementsSelonAge(new DeclencherTraitementsSelonAgeRequete { PoliceId = protection.PolicyId, ProtectionId = protection.CoverageId, ReinitialiserDuree = true });
                // EntityId falls back to command.EntityId when the command has no coverage or no
                // old insured id.
                await _mediateur.NotifyAsync(new CoverageFieldChangedNotification
                {
                    ActionType = command.ActionType,
                    EntityId = command.Coverage?.OldInsuredId ?? command.EntityId,
                    FieldName = command.FieldName,
                    FieldValue = command.FieldValue,
                    ModelFieldName = command.ModelFieldName,
                    ConnectionId = command.ConnectionId,
                    Coverage = protection,
                    PolicyId = command.PolicyId,
                    AdjustmentMessages = adjustmentMessages
                });
            }

            return new ReponseService { EstSucces = true };
        }

        private void AjouterNouvelAssure(int protectionId, Coverage protection, InsuredCoverage assureAEnlever, Insured assureEF)
        {
            // The new link keeps the role of the insured it replaces, and its rating and
            // flat-extra values start at zero instead of being copied.
            var nouvelInsuredCoverage = _assureAS.ObtenirEntite(assureEF);
            // On remplit le InsuredType, le PermTableRating et le TempFlatExtra
            nouvelInsuredCoverage.InsuredType = assureAEnlever.InsuredType;

            nouvelInsuredCoverage.CoverageId = protectionId;
            nouvelInsuredCoverage.IPA_PermTableRating = 0;
            nouvelInsuredCoverage.IPA_TempFlatExtra = 0;
            nouvelInsuredCoverage.IPA_TempFlatExtraDuration = 0;

            protection.InsuredCoverages.Add(nouvelInsuredCoverage);
        }

    }
}
