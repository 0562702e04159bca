/*
 * Manages options, which are coverages attached under a parent coverage of a policy. It can add an
 * option, change its product code, amount, rating percentage, extension period or supplemental
 * code, move it to another insured, delete it with all its sub-options, and list option ids. Each
 * public method gets its own context for the IPA schema from the factory, loads the coverage with
 * the navigations it needs, and edits the tracked entities. Most then call _policeWF to mark the
 * policy's platform obsolete and to invalidate and save calculations, in that order, on the same
 * context. Replace, add and delete publish their notifications through the mediator; the modify
 * methods return notifications for the caller to publish.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using FendeVan.Core.Repositories.Services;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;
using EntityFramework.Extensions;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent;
using FendeVan.Core.Workflows.Coverages.Notifications;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using IConfigurationProduit = VALVIVIO.IPA.Service.Produit.Interface.Service.IConfigurationProduit;
using IProduitGarantie = VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitGarantie;
using IProduitPolice = VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitPolice;
using IProduitProtection = VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitProtection;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    /// <summary>
    /// Implements the option service contract. Its only instance state is the injected services,
    /// plus one static set of product codes, so calls don't depend on one another.
    /// </summary>
    public class Option : VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IOption
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Used directly by RemplacerOption, SupprimerOption and AjouterOption; the Modifier
        /// methods build notifications into their responses instead of sending them here.
        /// </summary>
        private readonly ShortBus.IMediator _mediateur;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IIPAAdjustmentRulesProvider _adjustmentRulesProvider;
        private readonly IResourceTool _ressourceTool;
        /// <summary>
        /// Marks a policy obsolete by policy id; called by the rating, supplemental-code and add
        /// paths, alongside or instead of the _policeWF pair.
        /// </summary>
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        private readonly IUtilitaireIllustration _serviceUtilitaireIllustration;
        private readonly IDateTool _dateTool;
        /// <summary>
        /// Policy workflow. Where both are used, RendrePlateformeObsolete is called before
        /// InvaliderCalculsEtSauvegarder, and each gets the context that tracks the edited
        /// coverage.
        /// </summary>
        private readonly IPolice _policeWF;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitGarantie _serviceProduitGarantie;

        /// <summary>
        /// Changes an option's product code. The private overload edits the entity tracked by this
        /// method's context, then the policy is marked obsolete and invalidated with true as the
        /// third argument. No SaveChangesAsync is called here, so that context is the one handed to
        /// _policeWF.
        /// </summary>
        public async Task<ReponseService<IPACoverageEx>> RemplacerOption(RemplacerOptionRequete requete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                // The overload must run on this same context, so its edits are still tracked when
                // the context reaches the policy workflow calls below.
                var protectionEF = RemplacerOption(requete, contexteBD);

                _policeWF.RendrePlateformeObsolete(protectionEF.Policy as IPAPolicyEx, contexteBD);
                await _policeWF.InvaliderCalculsEtSauvegarder(protectionEF.Policy as IPAPolicyEx, contexteBD, true);

                // The notification is sent only after the invalidate call has completed without
                // throwing, and before the context is disposed.
                await EffectuerNotification(protectionEF);
                return new ReponseService<IPACoverageEx> { Donnees = protectionEF, EstSucces = true };

            }
        }

        /// <summary>
        /// Publishes a field-changed notification whose field is "Regroupement" and whose value is
        /// the new product code. AdjustmentMessages is null because no adjustment rules run on a
        /// replace.
        /// </summary>
        private async Task EffectuerNotification(IPACoverageEx protectionEF)
        {
            await _mediateur.NotifyAsync(new CoverageFieldChangedNotification
            {
                EntityType = EntityType.Option,
                ActionType = CommandActionType.Add,
                EntityId = protectionEF.CoverageId,
                FieldName = "Regroupement",
                FieldValue = protectionEF.ProductCode,
                ModelFieldName = "Regroupement",
                Coverage = protectionEF,
                PolicyId = protectionEF.PolicyId,
                AdjustmentMessages = null
            });
        }

        /// <summary>
        /// Loads the option with its policy and parent. With proxies and lazy loading turned off,
        /// only these Included navigations are filled. First throws InvalidOperationException when
        /// no coverage has the requested id.
        /// </summary>
        private IPACoverageEx RemplacerOption(RemplacerOptionRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            contexteBD.Configuration.ProxyCreationEnabled = false;
            contexteBD.Configuration.LazyLoadingEnabled = false;

            var protectionEF = contexteBD.IPACoverageEx
                .Include(i => i.Policy)
                .Include(x => x.ParentCoverage)
                .First(f => f.CoverageId == requete.ProtectionId);

            // The parent's product is looked up by its product code. When the IPACPP value of its
            // policy-product extension is nonzero, the parent's ShortName is cleared too.
            // ParentCoverage must be present, and the direct cast throws if the extension is
            // another type.
            if (((IPAPolicyProductOLifEExtension)_serviceProduitPolice.ObtenirProduitPourProductCode(protectionEF.ParentCoverage.ProductCode).Donnees.OLifEExtension).IPACPP != 0)
            {
                protectionEF.ParentCoverage.ShortName = null;
            }

            // The option's own ShortName is always cleared together with the code change, whatever
            // the parent's product says.
            protectionEF.ShortName = null;
            protectionEF.ProductCode = requete.CodeProduit;

            return protectionEF;
        }

        /// <summary>
        /// Writes a new amount on the option, runs the rule set from GetOptionSanteAdjustmentRules,
        /// and turns the one handled rule result into an informational message. It then invalidates
        /// the policy with false as the third argument and returns the option, the messages and a
        /// notification.
        /// </summary>
        public async Task<IModifierOptionReponse> ModifierMontantOption(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IOption option)
        {
            List<Message> messages = new List<Message>();

            // A null amount returns a bare ModifierOptionReponse before any context is opened, so
            // nothing is loaded or changed.
            if (option.Montant == null)
            {
                return new ModifierOptionReponse();
            }

            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // Lazy loading is off, so any navigation that is not listed here, including on the
                // parent, stays unloaded when the adjustment rules inspect the entity.
                var protectionEF = await contexteBD.IPACoverageEx
                    .Include(p => p.CaseTransactions)
                    .Include(p => p.InsuredCoverages)
                    .Include(p => p.ParentCoverage)
                    .Include(p => p.Policy)
                    .Include(p => p.ParentCoverage.CaseTransactions)
                    .FirstOrDefaultAsync(c => c.CoverageId == option.ProtectionId);

                // The amount is stored on the first case transaction. The option must already have
                // at least one, or First throws.
                protectionEF.CaseTransactions.First().Amount = option.Montant;

                var validationMessages = await _adjustmentHelper.AdjustEntityAsync(protectionEF, EntityType.Coverage, _adjustmentRulesProvider.GetOptionSanteAdjustmentRules());

                #region Traitement Messages

                if (validationMessages.Any())
                {
                    // Only the result keyed CoverageOptionSanteMontantParProtectionMinMax is
                    // handled. Any non-empty result set without that key throws
                    // NotSupportedException carrying the first key, before _policeWF is reached.
                    // When the key is present, other keys are not turned into messages.
                    var adjustmentRule = validationMessages.FirstOrDefault(x => x.Key == "CoverageOptionSanteMontantParProtectionMinMax");
                    if (validationMessages.Any(msg => msg.Key == "CoverageOptionSanteMontantParProtectionMinMax"))
                    {
                        // The rule's Limits must hold at least two strings, the minimum and the
                        // maximum.
                        var limites = adjustmentRule.Limits.OfType<string>();
                        // ObtenirNoCouverture yields a nullable number, shown plus one, or 0 when
                        // it is null. Example: number 2 with limits "1000" and "50000" formats
                        // resource IPA0078 with 3, 1000 and 50000.
                        var noCouverture = _serviceUtilitaireIllustration.ObtenirNoCouverture(protectionEF).Donnees;
                        string descriptionMessage = string.Format(_ressourceTool.GetString("message.IPA0078"), noCouverture.HasValue ? noCouverture.Value + 1 : 0, limites.ElementAt(0), limites.ElementAt(1));
                        messages.Add(new Message()
                        {
                            Description = descriptionMessage,
                            Severite = Message.SeveriteEnum.Information
                        });
                    }
                    else
                    {
                        throw new NotSupportedException(validationMessages.First().Key);
                    }

                }
                #endregion

                // Unlike RemplacerOption and AjouterOption, this path passes false as the third
                // argument.
                _policeWF.RendrePlateformeObsolete(protectionEF.Policy as IPAPolicyEx, contexteBD);
                await _policeWF.InvaliderCalculsEtSauvegarder(protectionEF.Policy as IPAPolicyEx, contexteBD, false);

                // The notification carries the amount read back from the first transaction and
                // every rule result, including keys that were not turned into messages.
                return new ModifierOptionReponse
                {
                    Option = protectionEF,
                    Messages = messages,
                    Notifications = new List<INotification>{
                        new CoverageFieldChangedNotification
                        {
                            EntityType = EntityType.Option,
                            ActionType = CommandActionType.Add,
                            EntityId = protectionEF.CoverageId,
                            FieldName = "Montant",
                            FieldValue = protectionEF.CaseTransactions.First().Amount,
                            ModelFieldName = "MontantOption",
                            Coverage = protectionEF,
                            PolicyId = protectionEF.PolicyId,
                            AdjustmentMessages = validationMessages
                        } }

                };
            }
        }

        /// <summary>
        /// Stores the rating percentage on the option's first insured coverage.
        /// IPA_InsuredHasRating is true only for a value above zero. Example: 25 sets it true,
        /// while 0 or null set it false, and null is stored as the percentage itself.
        /// </summary>
        public async Task<IModifierOptionReponse> ModifierPourcentageSurprimeOption(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IOption option)
        {
            List<FendeVan.Clients.Quanedor.Core.Types.Services.Message> messages = new List<Message>();
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var protectionEF = await contexteBD.IPACoverageEx
                    .Include(p => p.CaseTransactions)
                    .Include(p => p.InsuredCoverages)
                    .Include(p => p.ParentCoverage)
                    .Include(p => p.ParentCoverage.CaseTransactions)
                    .FirstOrDefaultAsync(c => c.CoverageId == option.ProtectionId);

                (protectionEF.InsuredCoverages.First() as IPAInsuredCoverageEx).IPA_PermTableRating = option.PourcentageSurprimePrime;
                (protectionEF.InsuredCoverages.First() as IPAInsuredCoverageEx).IPA_InsuredHasRating = option.PourcentageSurprimePrime.HasValue && option.PourcentageSurprimePrime.Value > 0;

                // This path marks the policy through _outilsEstObsolete only, skips the _policeWF
                // pair, saves directly and returns an empty notification list.
                _outilsEstObsolete.RendreObsolete(protectionEF.PolicyId);

                await contexteBD.SaveChangesAsync();

                return new ModifierOptionReponse
                {
                    Option = protectionEF,
                    Notifications = new List<INotification>()
                };
            }
        }

        /// <summary>
        /// Writes both the extension period and the supplemental product code from the request. A
        /// caller changing only the period must still send the current supplemental code, or the
        /// stored one is overwritten.
        /// </summary>
        public async Task<IModifierOptionReponse> ModifierPeriodeProlongation(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IOption option)
        {
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var protectionEF = await contexteBD.IPACoverageEx
                    .Include(x => x.Policy)
                    .Where(c => c.CoverageId == option.ProtectionId).FirstOrDefaultAsync();

                protectionEF.PeriodeProlongation = option.PeriodeProlongation;
                protectionEF.CodeProduitSupplementaire = option.CodeProduitSupplementaire;

                //Recalcul des prime 
                _policeWF.RendrePlateformeObsolete(protectionEF.Policy as IPAPolicyEx, contexteBD);
                await _policeWF.InvaliderCalculsEtSauvegarder(protectionEF.Policy as IPAPolicyEx, contexteBD, false);

                // Runs after InvaliderCalculsEtSauvegarder on the same context, so anything still
                // pending in the tracker is written here.
                await contexteBD.SaveChangesAsync();

                // Instead of reporting the option field, it returns a policy-level notification
                // with CalcResultsAreUpToDate false, ConnectionId "-1" and a Save action.
                return new ModifierOptionReponse
                {
                    Option = protectionEF,
                    Notifications = new List<INotification>{
                        new PolicyFieldChangedNotification
                        {
                            EntityId = protectionEF.PolicyId,
                            FieldName = "CalcResultsAreUpToDate",
                            FieldValue = false,
                            ModelFieldName = "CalcResultsAreUpToDate",
                            ConnectionId = "-1",
                            PolicyId = protectionEF.PolicyId,
                            ActionType = CommandActionType.Save,
                        } }
                };
            }
        }

        /// <summary>
        /// Changes only the supplemental product code. It runs both obsolete paths:
        /// _outilsEstObsolete by policy id, then the _policeWF pair with true, and finally a direct
        /// save. It returns no notifications.
        /// </summary>
        public async Task<IModifierOptionReponse> ModifierCodeProduitSupplementaire(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IOption option)
        {
            List<FendeVan.Clients.Quanedor.Core.Types.Services.Message> messages = new List<Message>();
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var protectionEF = await contexteBD.IPACoverageEx
                .Include(p => p.CaseTransactions)
                .Include(p => p.InsuredCoverages)
                .Include(p => p.ParentCoverage)
                .Include(p => p.Policy)
                .Include(p => p.ParentCoverage.CaseTransactions)
                .FirstOrDefaultAsync(c => c.CoverageId == option.ProtectionId);

                protectionEF.CodeProduitSupplementaire = option.CodeProduitSupplementaire;

                _outilsEstObsolete.RendreObsolete(protectionEF.PolicyId);
                _policeWF.RendrePlateformeObsolete(protectionEF.Policy as IPAPolicyEx, contexteBD);
                await _policeWF.InvaliderCalculsEtSauvegarder(protectionEF.Policy as IPAPolicyEx, contexteBD,true);

                await contexteBD.SaveChangesAsync();

                return new ModifierOptionReponse
                {
                    Option = protectionEF,
                    Notifications = new List<INotification>()
                };
            }
        }

        /// <summary>
        /// Moves a coverage to another insured. It deletes every insured-coverage row of the
        /// coverage and re-inserts the first one with the new insured id and its rating fields
        /// reset.
        /// </summary>
        public async Task RemplacerAssureDansProtection(int protectionId, int nouvelAssureId)
        {
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var requeteCouverture = contexteBD.InsuredCoverages
                    .Where(x => x.CoverageId == protectionId);

                // The first row is read and tracked before the delete, so its values are kept in
                // memory once the rows are gone. FirstAsync throws if the coverage has none.
                var couverture = (IPAInsuredCoverageEx) await requeteCouverture.FirstAsync();

                // DeleteAsync from EntityFramework.Extensions runs a bulk delete in the database
                // for every matching row, outside the change tracker. A coverage with several rows
                // ends up with just the one re-added below.
                await requeteCouverture.DeleteAsync();
                await contexteBD.SaveChangesAsync();

                couverture.InsuredId = nouvelAssureId;

                // The new insured starts with the rating flag off, zero permanent rating, and zero
                // temporary flat extra and extra duration.
                couverture.IPA_InsuredHasRating = false;
                couverture.IPA_PermTableRating = 0;
                couverture.IPA_TempFlatExtra = 0.0M;
                couverture.IPA_TempFlatExtraDuration = 0;

                ((IObjectContextAdapter)contexteBD).ObjectContext.ObjectStateManager.ChangeObjectState(couverture, EntityState.Added);
                // The line above forces the entity into the Added state, so this save inserts it
                // as a new row instead of updating the one already deleted.
                await contexteBD.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Deletes an option with its insured coverages, its case transactions and every descendant
        /// option. Unlike the other methods, it turns proxies and lazy loading on and disposes the
        /// context in finally rather than with using.
        /// </summary>
        public async Task<ReponseService> SupprimerOption(SupprimerOptionRequete requete)
        {
            var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA);

            try
            {
                // Lazy loading is needed because only the top option's collections are Included.
                // Children reached in SupprimerSousOptions load their InsuredCoverages,
                // CaseTransactions and ParentCoverage on access.
                contexteBD.Configuration.ProxyCreationEnabled = true;
                contexteBD.Configuration.LazyLoadingEnabled = true;

                var protectionEF = contexteBD.IPACoverageEx
                    .Include(i => i.Policy.Coverages)
                    .Include(x => x.ParentCoverage)
                    .Include(i => i.InsuredCoverages)
                    .Include(i => i.CaseTransactions)
                    .FirstOrDefault(f => f.CoverageId == requete.ProtectionId);

                // An unknown id throws ServiceException with the journal_0028 resource text, and
                // finally still disposes the context.
                if (protectionEF == null)
                {
                    throw new ServiceException(Properties.Resources.journal_0028);
                }

                // ToList copies each collection first, because Remove updates the tracked
                // navigation collection while the loop runs.
                foreach (var insuredCoverage in protectionEF.InsuredCoverages.ToList())
                {
                    contexteBD.InsuredCoverages.Remove(insuredCoverage);
                }

                foreach (var caseTransaction in protectionEF.CaseTransactions.ToList())
                {
                    contexteBD.CaseTransactions.Remove(caseTransaction);
                }

                // ParentCoverage must be set and of type IPACoverageEx for the cast. ShortName is
                // cleared only when the parent is a special quote and the option's code is in
                // _productCodesAvecImpactShortName.
                if (((IPACoverageEx)protectionEF.ParentCoverage).EstCotationSpeciale && _productCodesAvecImpactShortName.Contains(protectionEF.ProductCode))
                {
                    protectionEF.ParentCoverage.ShortName = null;
                }

                var policyEF = (IPAPolicyEx)protectionEF.Policy;

                // Supprimer les sous options
                SupprimerSousOptions(contexteBD, policyEF, protectionEF);

                // With notification: the option is removed, the platform marked obsolete, the
                // policy invalidated synchronously with true, and an
                // EntityAddedOrRemovedNotification is published. Without it: only removal and a
                // synchronous invalidate with false.
                if (requete.EffectuerNotification)
                {
                    // This no-tracking read happens before Remove and before any save, so the row
                    // still exists and the notification gets a detached copy of the option.
                    var protectionPourNotification = contexteBD.IPACoverageEx
                    .AsNoTracking()
                    .Include(x => x.ParentCoverage)
                    .Include(i => i.InsuredCoverages)
                    .Include(i => i.CaseTransactions)
                    .FirstOrDefault(f => f.CoverageId == requete.ProtectionId);

                    List<ValidationMessage> messages = null;

                    // The information message targets the parent coverage. EntityInfo is the
                    // coverage number plus one, with null counted as 0, so null gives 1 and 2
                    // gives 3. The only limit is the resource text option.{ProductCode}.
                    if (requete.AfficherMessagesAjustement)
                    {
                        messages = new List<ValidationMessage>
                    {
                        new ValidationMessage
                        {
                            EntityId = protectionEF.ParentCoverageId,
                            EntityType = EntityType.Coverage,
                            EntityInfo = (_serviceUtilitaireIllustration.ObtenirNoCouverture(protectionEF).Donnees ?? 0) + 1,
                            Type = ValidationMessageType.Information,
                            Limits = new List<object> { _ressourceTool.GetString($"option.{protectionEF.ProductCode}") },
                            Key = "AdjustCoverageOptionSanteNonAdmissible"
                        }
                    };
                    }


                    contexteBD.Coverages.Remove(protectionEF);

                    _policeWF.RendrePlateformeObsolete(policyEF, contexteBD);
                    _policeWF.InvaliderCalculsEtSauvegarderSynchrone(policyEF, contexteBD, true);

                    // ActionType is Delete when the request marks the option not applicable, and
                    // Save otherwise. FieldValue and the message both refer to the parent coverage
                    // id.
                    await _mediateur.NotifyAsync(new EntityAddedOrRemovedNotification
                    {
                        EntityType = EntityType.Option,
                        IsOwnerWaiver = false,
                        Entity = protectionPourNotification,
                        PortfolioId = policyEF.PortfolioId,
                        ConnectionId = null,
                        EntityId = protectionEF.CoverageId,
                        ActionType = requete.EstNonApplicable ? CommandActionType.Delete : CommandActionType.Save,
                        EntityAddRemoveType = EntityAddRemoveType.Removed,
                        PolicyId = policyEF.PolicyId,
                        AdjustmentMessages = messages,
                        FieldValue = protectionEF.ParentCoverageId
                    });

                }
                else
                {
                    contexteBD.Coverages.Remove(protectionEF);
                    _policeWF.InvaliderCalculsEtSauvegarderSynchrone(policyEF, contexteBD, false);
                }

                return new ReponseService() { EstSucces = true };

            }
            finally
            {
                contexteBD.Dispose();
            }
        }

        /// <summary>
        /// Removes, depth first, every descendant of protectionEF found in policyEF.Coverages. Each
        /// child's own children go first, then its insured coverages and transactions, then the
        /// child. Example: A → B → C removes C's rows and C, then B's rows and B.
        /// </summary>
        private void SupprimerSousOptions(IIPAFendeVanDbContext contexteBD, IPAPolicyEx policyEF, IPACoverageEx protectionEF)
        {
            // Supprimer les sous option
            var optionsEnfant = policyEF.Coverages.Where(x => x.ParentCoverageId == protectionEF.CoverageId).ToList();

            foreach (var optionEnfant in optionsEnfant)
            {
                // Supprimer les sous sous options
                SupprimerSousOptions(contexteBD, policyEF, (IPACoverageEx)optionEnfant);

                foreach (var insuredCoverage in optionEnfant.InsuredCoverages.ToList())
                {
                    contexteBD.InsuredCoverages.Remove(insuredCoverage);
                }

                foreach (var caseTransaction in optionEnfant.CaseTransactions.ToList())
                {
                    contexteBD.CaseTransactions.Remove(caseTransaction);
                }

                // Same ShortName rule as for the top option, applied to each child against its own
                // parent.
                if (((IPACoverageEx)optionEnfant.ParentCoverage).EstCotationSpeciale && _productCodesAvecImpactShortName.Contains(optionEnfant.ProductCode))
                {
                    optionEnfant.ParentCoverage.ShortName = null;
                }

                contexteBD.Coverages.Remove(optionEnfant);
            }
        }

        /// <summary>
        /// Adds an option and its insured coverage, then saves once. It reloads the policy with its
        /// coverages, sets CalcResultsAreUpToDate false, and adds a default-amount transaction
        /// unless the root category is "CI". It then marks the policy obsolete on both paths,
        /// invalidates with true, and may notify.
        /// </summary>
        public async Task<ReponseService<IPACoverageEx>> AjouterOption(AjouterOptionRequete requete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                // The platform configuration and the guarantee product are both fetched with the
                // current product code. The special-quote adjustment duration and percentages from
                // that configuration are copied onto each new option.
                var configPlateForme = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(_currentInformationService.GetProductCode()).Donnees;
                List<ValidationMessage> ValidationMessages = new List<ValidationMessage>();
                var covOptionProduct = _serviceProduitGarantie.ObtenirGarantie(_currentInformationService.GetProductCode(), requete.CodeProduit, requete.EstCotationSpeciale).Donnees;

                var nouvelleProtection = new IPACoverageEx
                {
                    PolicyId = requete.PoliceId,
                    ProductCode = requete.CodeProduit,
                    CoverageType = requete.TypeProduit,
                    CoverageLivesType = CoverageLivesType.Single,
                    ParentCoverageId = requete.ProtectionParentId,
                    IPA_DateTarification = null,
                    IPA_EcheancePrime = requete.EcheancePaiementPrime,
                    DureeAjustementPrime = configPlateForme.IPAConfiguration.IPACotationSpeciale.IPADureeAjustementPrime,
                    PoucentageAjustementCommission = configPlateForme.IPAConfiguration.IPACotationSpeciale.IPAPourcentageAjustementCommission,
                    PourcentageAjustementPrime = configPlateForme.IPAConfiguration.IPACotationSpeciale.IPAPourcentageAjustementPrime,
                    PeriodeProlongation = requete.PeriodeProlongation,
                    CodeProduitSupplementaire = requete.CodeProduitSupplementaire
                };

                // IPA_InsuredHasRating is true only when SurprimePerm is above zero, and a missing
                // TypeAssure becomes InsuredType.Customer.
                var newInsuredCoverage = new IPAInsuredCoverageEx
                {
                    Coverage = nouvelleProtection,
                    InsuredId = requete.AssureId,
                    InsuredType = requete.TypeAssure ?? InsuredType.Customer,
                    IPA_PermTableRating = requete.SurprimePerm,
                    IPA_InsuredHasRating = requete.SurprimePerm > 0
                };

                contexteBD.Coverages.Add(nouvelleProtection);
                contexteBD.InsuredCoverages.Add(newInsuredCoverage);

                // When the request is a special quote with a listed code, the parent's ShortName
                // is cleared. First throws if ProtectionParentId matches no coverage.
                if (requete.EstCotationSpeciale && _productCodesAvecImpactShortName.Contains(requete.CodeProduit))
                {
                    contexteBD.Coverages.First(x => x.CoverageId == requete.ProtectionParentId).ShortName = null;
                }

                // This first save writes the option and its insured coverage before the policy is
                // read back with its coverages, so the new option is among them.
                await contexteBD.SaveChangesAsync();

                var policeEF = contexteBD.Policies.Include(i => i.Coverages).First(c => c.PolicyId == requete.PoliceId) as IPAPolicyEx;
                policeEF.CalcResultsAreUpToDate = false;

                // The category comes from the root coverage of the parent chain. For "CI" no
                // amount transaction is created, so the option has no CaseTransactions.
                var categorie = ObtenirCategorieFamille(nouvelleProtection, policeEF);
                if (categorie != "CI")
                {
                    CreerMontantTransaction(requete, contexteBD, ValidationMessages, covOptionProduct, nouvelleProtection);
                }

                _outilsEstObsolete.RendreObsolete(requete.PoliceId);
                _policeWF.RendrePlateformeObsolete(policeEF, contexteBD);
                await _policeWF.InvaliderCalculsEtSauvegarder(policeEF, contexteBD, true);

                if (requete.ExecuterNotification)
                {
                    // EntityId is the parent id, and .Value requires the option to have a parent.
                    // The messages gathered while computing the default amount travel with the
                    // notification.
                    await _mediateur.NotifyAsync(new EntityAddedOrRemovedNotification
                    {
                        EntityType = EntityType.Option,
                        PortfolioId = policeEF.PortfolioId,
                        ConnectionId = null,
                        EntityId = nouvelleProtection.ParentCoverageId.Value,
                        EntityAddRemoveType = EntityAddRemoveType.Added,
                        PolicyId = policeEF.PolicyId,
                        Entity = nouvelleProtection,
                        AdjustmentMessages = ValidationMessages,
                        FieldValue = nouvelleProtection.ParentCoverageId
                    });
                }

                return new ReponseService<IPACoverageEx>
                {
                    Donnees = nouvelleProtection,
                    EstSucces = true
                };
            }
        }

        /// <summary>
        /// Finds the option's parent in police.Coverages and follows ParentCoverage up to the root.
        /// It then returns the category of that root product's family from its coverage-product
        /// extension. Example: option → rider R → base B returns B's category.
        /// </summary>
        private string ObtenirCategorieFamille(IPACoverageEx option, IPAPolicyEx police)
        {

            Coverage coverage = police.Coverages.First(x => x.CoverageId == option.ParentCoverageId);
            while (coverage.ParentCoverage != null)
            {
                coverage = coverage.ParentCoverage;
            }
            return ((IPACoverageProductOLifEExtension)_serviceProduitProtection.ObtenirProduit(coverage.ProductCode, police.EstCotationSpeciale).Donnees.OLifEExtension).IPAFamilleProduit.IPACategorie;
        }

        /// <summary>
        /// Builds one indemnity transaction holding the default amount. It is added to the option's
        /// collection and to the context, so it is tracked for insertion with the later save.
        /// </summary>
        private void CreerMontantTransaction(AjouterOptionRequete requete, IIPAFendeVanDbContext contexteBD, List<ValidationMessage> ValidationMessages, CovOptionProduct covOptionProduct, IPACoverageEx nouvelleProtection)
        {
            var montantOption = new CaseTransaction
            {
                Coverage = nouvelleProtection,
                TransactionType = CaseTransactionType.Indemnity,
                Amount = ObtenirMontantParDefautOption(contexteBD, requete.ProtectionParentId, covOptionProduct, ValidationMessages)
            };

            nouvelleProtection.CaseTransactions.Add(montantOption);
            contexteBD.CaseTransactions.Add(montantOption);
        }
        /// <summary>
        /// Derives a default amount from the parent's first transaction and clamps it to the first
        /// underwriting class's issue range. It returns null for two policy product codes.
        /// </summary>
        private decimal? ObtenirMontantParDefautOption(IIPAFendeVanDbContext contexteBD, int protectionParentId, CovOptionProduct covOptionProduct, List<ValidationMessage> ValidationMessages)
        {
            var parent = contexteBD
                .IPACoverageEx
                .Include(i => i.Policy)
                .Include(i => i.CaseTransactions)
                .Include(i => i.ChildCoverages)
                .First(f => f.CoverageId == protectionParentId);

            // For these two policy product codes no amount is derived, and the new transaction
            // gets a null Amount.
            if (parent.Policy.PolicyProductCode == "1037400004" || parent.Policy.PolicyProductCode == "1037400005")
            {
                return null;
            }

            var underWritingClassProduct = covOptionProduct.UnderwritingClassProductList.First();
            decimal montant;
            // AutonomieComplementaire runs the multiple-check rule on the parent, adds its results
            // to ValidationMessages, and takes 1% of the parent amount. Any other option takes
            // half. Example: a parent amount of 200000 gives 2000 or 100000.
            if (covOptionProduct.ProductCode == CovOptionProductCode.AutonomieComplementaire)
            {
                ValidationMessages.AddRange(_adjustmentHelper.AdjustEntityAsync(parent, EntityType.Coverage, "OptionAutonomieMontantDoitEtreDuBonMultiple").Result);
                montant = parent.CaseTransactions.First().Amount.Value * 0.01M;
            }
            else
            {
                montant = parent.CaseTransactions.First().Amount.Value / 2;
            }

            // Clamps the amount to MinIssueAmt..MaxIssueAmt. A null bound makes the lifted
            // comparison false, so that bound is skipped. Example: half of 100000 with a max of
            // 25000 gives 25000; 1% of 100000 with a min of 5000 gives 5000.
            if (underWritingClassProduct.MinIssueAmt > montant)
            {
                montant = underWritingClassProduct.MinIssueAmt.Value;
            }

            if (underWritingClassProduct.MaxIssueAmt < montant)
            {
                montant = underWritingClassProduct.MaxIssueAmt.Value;
            }

            return montant;
        }

        /// <summary>
        /// Coverage product codes that clear the parent's ShortName when added or removed under
        /// special quoting. Read by AjouterOption, SupprimerOption and SupprimerSousOptions.
        /// </summary>
        private static readonly HashSet<CoverageProductCode> _productCodesAvecImpactShortName =
            new HashSet<CoverageProductCode>
            {
                CoverageProductCode.RentesDecesMoniAutonomiePasCotSpciale,
                CoverageProductCode.RentesDecesMoniAutonomieDbtCotSpciale,
                CoverageProductCode.RentesDecesMoniAutonomieMoinsDebtCotSpe
            };

        /// <summary>
        /// Receives every collaborator by injection and only stores it; no service is called during
        /// construction.
        /// </summary>
        public Option(IFendeVanDbContextFactory dbContextFactory,
                      IResourceTool ressourceTool,
                      ShortBus.IMediator mediateur,
                      IAdjustmentHelper adjustmentHelper,
                      IIPAAdjustmentRulesProvider adjustmentRulesProvider,
                      IOutilsEstObsolete outilsEstObsolete,
                      IUtilitaireIllustration serviceUtilitaireIllustration,
                      ICurrentInformationService currentInformationService,
                      IDateTool dateTool,
                      IPolice policeWF,
                      IConfigurationProduit serviceConfigurationProduit,
                      IProduitPolice serviceProduitPolice,
                      IProduitProtection serviceProduitProtection,
                      IProduitGarantie serviceProduitGarantie)
        {
            _dbContextFactory = dbContextFactory;
            _ressourceTool = ressourceTool;
            _mediateur = mediateur;
            _adjustmentHelper = adjustmentHelper;
            _adjustmentRulesProvider = adjustmentRulesProvider;
            _outilsEstObsolete = outilsEstObsolete;
            _serviceUtilitaireIllustration = serviceUtilitaireIllustration;
            _currentInformationService = currentInformationService;
            _dateTool = dateTool;
            _policeWF = policeWF;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _serviceProduitPolice = serviceProduitPolice;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProduitGarantie = serviceProduitGarantie;
        }

        /// <summary>
        /// Returns the ids of direct children of type Option only. Deeper descendants and children
        /// of other types are left out.
        /// </summary>
        public async Task<IEnumerable<int>> ObtenirOptionIds(int protectionId)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var optionIds = contexteBD.Coverages
                    .Where(p => p.ParentCoverageId == protectionId &&
                                p.CoverageType == CoverageType.Option)
                    .Select(x => x.CoverageId);

                // ToList runs the query here, while the context is still open, before using
                // disposes it.
                return optionIds.ToList();
            }
        }
    }
}
