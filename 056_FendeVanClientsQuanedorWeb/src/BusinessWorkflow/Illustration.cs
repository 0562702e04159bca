/*
 * Wraps an external illustration service and checks a policy before a proposal is saved. The three
 * portfolio lookups build the same request from the agent id and portfolio ids and call different
 * service operations. On success they map the data to view models, and otherwise they throw.
 * `ValiderPourSauvegardeProposition` loads the policy graph from the Quanedor schema and runs the
 * proposition ruleset over the policy and its coverages. It may add a product-specific warning and
 * reports any messages through the mediator. It then deletes obsolete projection columns and
 * finishes with `ValiderProjection`. `ValiderProjection` fails and notifies when the
 * custom-projection report option is on but no usable projection column exists.
 */
using AutoMapper;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.Service;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Rules;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Policies.Notifications;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using RechercheIllustrationViewModel = FendeVan.Clients.Quanedor.Web.Models.RechercheIllustrationViewModel;
using ValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public class Illustration : IIllustration
    {
        private readonly IMediator _mediator;
        private readonly IIPAValidationResultHelper _validationResultHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanValidatorFactory _validatorFactory;
        private readonly IIPAValidationRulesProvider _validationRulesProvider;
        /// <summary>
        /// This is the external service workflow, a different type from this class's own
        /// `IIllustration` interface despite the shared name.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration _serviceIllustration;
        private readonly IAssembleurRequete _assembleurRequete;
        private readonly IRechercheIllustrationViewModel _assembleurIllustration;
        private readonly IProjection _serviceProjection;
        private readonly IProduitProtection _produitProtection;

        public Illustration(
            VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration bwIllustration,
            IAssembleurRequete assembleurRequete,
            IRechercheIllustrationViewModel assembleurIllustration,
            IIPAValidationRulesProvider validationRulesProvider,
            IFendeVanDbContextFactory dbContextFactory,
            IFendeVanValidatorFactory validatorFactory,
            IIPAValidationResultHelper validationResultHelper,
            IMediator mediator, 
            IProjection serviceProjection,
            IProduitProtection produitProtection)
        {
            _serviceIllustration = bwIllustration;
            _assembleurRequete = assembleurRequete;
            _assembleurIllustration = assembleurIllustration;
            _validationRulesProvider = validationRulesProvider;
            _dbContextFactory = dbContextFactory;
            _validatorFactory = validatorFactory;
            _validationResultHelper = validationResultHelper;
            _mediator = mediator;
            _serviceProjection = serviceProjection;
            _produitProtection = produitProtection;
        }

        /// <summary>
        /// Differs from the next two methods only in the service operation it calls. A failed
        /// response becomes a generic Exception that does not carry the service's own error
        /// details.
        /// </summary>
        public IEnumerable<RechercheIllustrationViewModel> ObtenirPortfolioSnapshotNonProposeParID(List<int> portfolioIds, int agentId)
        {
            var requestService = this._assembleurRequete.AssemblerObtenirPortfolioRequete(agentId, portfolioIds);

            ReponseService<IEnumerable<IObtenirPortfolioReponse>> resultat = this._serviceIllustration.ObtenirPortfolioSnapshotNonProposeParID(requestService);

            if (resultat.EstSucces)
            {
                return _assembleurIllustration.AssemblerRechercheIllustrationSA(resultat.Donnees);
            }
            else
            {
                throw new Exception("Erreur lors de l'appel au service ObtenirPortfolioSnapshotNonProposeParID.");
            }
        }

        /// <summary>
        /// Uses the same request as the other lookups; only the service operation changes.
        /// </summary>
        public IEnumerable<RechercheIllustrationViewModel> ObtenirPortfolioSnapshotParID(List<int> portfolioIds, int agentId)
        {
            var requestService = this._assembleurRequete.AssemblerObtenirPortfolioRequete(agentId, portfolioIds);

            ReponseService<IEnumerable<IObtenirPortfolioReponse>> resultat = this._serviceIllustration.ObtenirPortfolioSnapshotParID(requestService);

            if (resultat.EstSucces)
            {
                return _assembleurIllustration.AssemblerRechercheIllustrationSA(resultat.Donnees);
            }
            else
            {
                throw new Exception("Erreur lors de l'appel au service ObtenirPortfolioSnapshotParID.");
            }
        }

        /// <summary>
        /// Uses the same request and the same success-or-throw handling; the agent id is still sent
        /// even though the operation name suggests all agents.
        /// </summary>
        public IEnumerable<RechercheIllustrationViewModel> ObtenirPortfolioSnapshotParIDPourToutAgent(List<int> portfolioIds, int agentId)
        {
            var requestService = this._assembleurRequete.AssemblerObtenirPortfolioRequete(agentId, portfolioIds);

            ReponseService<IEnumerable<IObtenirPortfolioReponse>> resultat = this._serviceIllustration.ObtenirPortfolioSnapshotParIDPourToutAgent(requestService);

            if (resultat.EstSucces)
            {
                return _assembleurIllustration.AssemblerRechercheIllustrationSA(resultat.Donnees);
            }
            else
            {
                throw new Exception("Erreur lors de l'appel au service ObtenirPortfolioSnapshotParID.");
            }
        }

        /// <summary>
        /// Returns true only when no validation message of any type (error or warning) exists and
        /// the projection check passes. Deleting obsolete projection columns and the mediator
        /// notifications happen as side effects whatever the outcome.
        /// </summary>
        public async Task<bool> ValiderPourSauvegardeProposition(int policyId)
        {
            //Get validators for Policy and Coverage.
            var policyValidators = _validatorFactory.GetValidators<IPAPolicyEx>();
            var coverageValidators = _validatorFactory.GetValidators<IPACoverageEx>();
            var validatorsList = new List<Task<FluentValidation.Results.ValidationResult>>();

            // The selector makes the validators run only the rules in the rulesets returned here,
            // not their full rule sets.
            var reglesValidationValCouverture = _validationRulesProvider.GetPropositionValidationRules();
            var reglesValidationPropo = new FluentValidation.Internal.RulesetValidatorSelector(reglesValidationValCouverture);

            //Get Policy Entity and Coverages. We don't use the policy created by desktop tool
            //In order to prevent a possibility of incoherence due to serialization/deserialization.
            using (var contexteDB = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Quanedor))
            {
                // The read is untracked and can't affect later saves. `FirstAsync` throws
                // InvalidOperationException when no policy has this id.
                IPAPolicyEx policyEntity = await contexteDB.IPAPolicyEx
                    .AsNoTracking()
                    .Include(p => p.Coverages)
                    .Include(p => p.Coverages.Select(co => co.InsuredCoverages))
                    .Include(p => p.Insureds.Select(insured => insured.Participant))
                    .Include(i => i.ProjectionsPersonnalisees.Select(s => s.IPA_ColonneProjection))
                    .FirstAsync(x => x.PolicyId == policyId);

                // These calls start validation tasks without awaiting them; the helper below
                // awaits the whole list together.
                validatorsList.AddRange(policyEntity.ValidateEntityAsync(policyValidators,reglesValidationPropo));
                // Only coverages of type Coverage are validated; other coverage types skip the
                // coverage validators.
                validatorsList.AddRange(policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.Coverage).Cast<IPACoverageEx>().ValidateEntitiesAsync(coverageValidators, reglesValidationPropo));

                //Get WarningMessages
                List<FluentValidation.Results.ValidationFailure> validationErrors = await _validationResultHelper.GetValidationErrorsAsync(validatorsList);

                //Convert the list of validationErrors to a list of validationMessages.
                var erreurs = _validationResultHelper.ConvertToValidationMessages(validationErrors);

                // For policies with this product code, the family of the first Coverage-type
                // coverage decides whether a warning is added. `First` throws if the policy has no
                // such coverage.
                if (policyEntity.PolicyProductCode == "1037400004")
                {
                    var premiereProtection = policyEntity.Coverages.First(x => x.CoverageType == CoverageType.Coverage);

                    var famille = _produitProtection.ObtenirFamille(premiereProtection.ProductCode, ((IPAPolicyEx)premiereProtection.Policy).EstCotationSpeciale).Donnees;
                    // The added message is only a warning, but because the result requires zero
                    // messages, a PFE family alone makes the method return false.
                    if (famille == PolicyProductType.PFE)
                    {
                        erreurs.Add(new ValidationMessage()
                        {
                            Key = "message.IPA0273",
                            Type = ValidationMessageType.Warning
                        });
                    }
                }

                // A single notification carries all messages, tied to the DatePropo field with
                // connection id "-1". The static AutoMapper `Mapper` must have a map from the
                // Quanedor `ValidationMessage` to the core one, or `Map` throws.
                if (erreurs.Any())
                {
                    //Notify the user of any problems
                    await _mediator.NotifyAsync(new PolicyFieldChangedNotification
                    {
                        EntityId = policyId,
                        FieldName = "DatePropo",
                        ModelFieldName = "DatePropo",
                        ConnectionId = "-1",
                        Policy = null,
                        AdjustmentMessages = Mapper.Map<IEnumerable<ValidationMessage>, List<FendeVan.Core.Workflows.Validation.Common.ValidationMessage>>(erreurs)
                    });
                }

                // Runs even when validation messages exist. It runs before `ValiderProjection`, so
                // the column check below sees the state left after obsolete columns are removed.
                await _serviceProjection.SupprimerColonnesProjectionsObsoletes(new VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete.SupprimerColonnesProjectionsObsoletesRequete()
                {
                    PoliceId = policyId
                });

                // The message key passed here becomes the warning key if the policy has custom
                // projection enabled but no columns.
                bool projectionEstValide = await ValiderProjection(policyId, "PoliceNeContientPasDeProjectionPerso");

                // Example: no messages and a valid projection give true. One warning with a valid
                // projection gives false, though the deletion and the projection check still ran.
                return erreurs.Any() == false && projectionEstValide == true;
            }
        }
        /// <summary>
        /// The check uses the first report of the policy. `First` throws if the policy doesn't
        /// exist or has no reports. The message parameter is the key of the warning sent on
        /// failure.
        /// </summary>
        public async Task<bool> ValiderProjection(int policyId, string message)
        {
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Quanedor))
            {
                int reportId = contexteBD.IPAPolicyEx
                                            .AsNoTracking()
                                            .Include(i => i.Reports)
                                            .First(f => f.PolicyId == policyId).Reports.First().ReportId;

                // The option counts as on only when its stored value is exactly the string "True".
                bool projectionPerso = contexteBD.ReportReportOptions
                                                 .AsNoTracking()
                                                 .Include(i => i.ReportOption)
                                                 .Any(a => a.ReportId == reportId &&
                                                           a.ReportOption.ReportOptionKey == "ProjectionPersonnalisee" && 
                                                           a.Value == "True");

                if (projectionPerso)
                {
                    // This query is deferred and runs only at the `Any()` call below. Columns
                    // named "Duree" are excluded, so a policy whose only custom column is Duree
                    // counts as having none.
                    var colonnesPersos = contexteBD.IPAProjectionPerso
                                                    .Include(i => i.IPA_ColonneProjection)
                                                    .Where(w => w.PoliceId == policyId
                                                                 && w.IPA_ColonneProjection.Nom != "Duree");

                    if (!colonnesPersos.Any())
                    {
                        // The notification has the same shape as the one in
                        // `ValiderPourSauvegardeProposition`. Here the single warning uses the
                        // caller's key and the IPAPS entity type.
                        await this._mediator.NotifyAsync(new PolicyFieldChangedNotification()
                        {
                            EntityId = policyId,
                            FieldName = "DatePropo",
                            ModelFieldName = "DatePropo",
                            ConnectionId = "-1",
                            Policy = null,
                            AdjustmentMessages = Mapper.Map<IEnumerable<ValidationMessage>, List<FendeVan.Core.Workflows.Validation.Common.ValidationMessage>>(new List<ValidationMessage>
                            {
                                new ValidationMessage()
                                {
                                    EntityId = policyId,
                                    Key = message,
                                    EntityType = IPAEntityType.IPAPS,
                                    Type = ValidationMessageType.Warning,
                                    Parameters = null,
                                }
                            })
                        });
                        // Only this path returns false, after the warning has been sent.
                        return false;
                    }
                }
            }
            // Also reached when custom projection is off, so policies without that option always
            // pass.
            return true;
        }
    }
}
