/*
 * Adjusts one policy before calculation, in two passes that each use their own database context.
 * The first pass loads the policy and refreshes its illustration through the protection service.
 * It then replaces or removes funds that are no longer available, and for one product code
 * refreshes professional information from the family of the first main coverage. The second pass
 * reloads the policy and runs rule-based adjustments on the policy, each insured and each insured
 * coverage. Fund changes may first move the effective date to today, in a third context, and the
 * prohibited-day rule can then shift it to the 28th.
 */
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Helpers;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using FendeVan.Core.Engines.UsageMetrics.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;
using EntityType = FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums.EntityType;
using MessageSeverity = FendeVan.Core.Models.Messages.MessageSeverity;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands
{
	/// <summary>Handler de AdjustEntityPreCalcCommand</summary>
	public class AdjustEntityPreCalcCommandHandler : ShortBus.IAsyncRequestHandler<AdjustEntityPreCalcCommand, AdjustEntityPreCalcCommandResponse>
	{
		/// <summary>
		/// Called with the policy id whenever the fund step moves the effective date.
		/// </summary>
		private readonly IOutilsEstObsolete _outilsEstObsolete;
		/// <summary>
		/// Supplies the rule-name arrays used for the policy and insured adjustments in the second
		/// pass.
		/// </summary>
		private readonly IIPAAdjustmentRulesProvider _adjustmentRulesProvider;
		/// <summary>
		/// Every context taken from this factory here is cast to IPAFendeVanDbContext and disposed
		/// by a using block before the next pass opens its own.
		/// </summary>
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IFendeVanValidatorFactory _validatorFactory;
		private readonly IAdjustmentHelper _adjustmentHelper;
		private readonly IIPAValidationResultHelper _validationResultHelper;
		private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection _serviceProtection;
		private readonly VALVIVIO.IPA.Service.Placement.Interface.BusinessComponent.IPlacement _servicePlacement;
		private readonly VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitProtection _produitProtection;
		private readonly VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service.IRenseignementsProfessionnels _renseignementsProfessionnels;

		public AdjustEntityPreCalcCommandHandler(IIPAAdjustmentRulesProvider adjustmentRulesProvider, IFendeVanDbContextFactory dbContextFactory, IAdjustmentHelper adjustmentHelper, VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection serviceProtection,
			IIPAValidationResultHelper validationResultHelper, IFendeVanValidatorFactory validatorFactory, IOutilsEstObsolete outilsEstObsolete, 
			VALVIVIO.IPA.Service.Placement.Interface.BusinessComponent.IPlacement servicePlacement, VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitProtection produitProtection, VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service.IRenseignementsProfessionnels renseignementsProfessionnels)
		{
			_adjustmentRulesProvider = adjustmentRulesProvider;
			_dbContextFactory = dbContextFactory;
			_adjustmentHelper = adjustmentHelper;
			_serviceProtection = serviceProtection;
			_validationResultHelper = validationResultHelper;
			_validatorFactory = validatorFactory;
			_servicePlacement = servicePlacement;
			_produitProtection = produitProtection;
			_renseignementsProfessionnels = renseignementsProfessionnels;
			_outilsEstObsolete = outilsEstObsolete;
		}	

		/// <summary>
		/// Adjusted is set to true before any work and stays true even on the early return for an
		/// unknown policy, so the outcome shows only through the message lists.
		/// </summary>
		[Logging]
		[UsageMetric(UsageMetricType.IPAValidate)]
		public virtual async Task<AdjustEntityPreCalcCommandResponse> HandleAsync(AdjustEntityPreCalcCommand command)
		{
			var commandResponse = new AdjustEntityPreCalcCommandResponse() 
			{
				PolicyId = command.PolicyId,
				Adjusted = true
			};

			//Ajustement des données financière
			//À noter que pour les illustrations, un contexte différent est utilisé pour l'ajustement; le contexte doit effectuer ses commits à chaque appel car le service est appelé dans la boucle et le second appel d'ajustement recharge cette valeur en mémoire
			using (IPAFendeVanDbContext dbContext = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Main))
			{
				// Coverages with their insured coverages and insureds with their participant are
				// loaded eagerly, so the services below receive the whole graph tracked by this
				// context.
				var policyEntity = await dbContext.IPAPolicyEx
					.Where(p => p.PolicyId == command.PolicyId)
					.Include(p => p.Coverages.Select(co => co.InsuredCoverages))
					.Include(p => p.Insureds.Select(s => s.Participant))
					.FirstOrDefaultAsync();

				// An unknown policy id ends the command here with error journal_004, before any
				// service call and before the second pass.
				if (policyEntity == null)
				{
					commandResponse.Messages.Add(new Message("journal_004", MessageSeverity.Error,
					   "Identifiant de la police en cours de traitement est invalide"));
					return commandResponse;
				}

				var retourServiceReactualiserIllustration = await _serviceProtection.ReactualiserIllustration(new ReactualiserIllustrationRequete
				{
					Police = policyEntity,
					DBContext = dbContext
				});
				// This is the service's own list object, so the fund and professional-information
				// messages below are appended to it in place.
				var messages = retourServiceReactualiserIllustration.Donnees.Messages;

				//Ajustement des fonds de placement
				messages.AddRange(await AdjustFonds(policyEntity));

				//Actualisation des renseignements professionnels selon la famille de la protection principale
				if (policyEntity.PolicyProductCode == "1037400004" && policyEntity.Coverages.Any(x => x.CoverageType == FendeVan.Core.Models.Constants.CoverageType.Coverage))
				{
					// Only the first main coverage in load order decides the family; the Any check
					// in the condition guarantees First finds one.
					FendeVan.Core.Models.Coverage premiereProtectionPrincipale = policyEntity.Coverages.First(x => x.CoverageType == FendeVan.Core.Models.Constants.CoverageType.Coverage);
					// Donnees is read directly, with no success check on this call, unlike the
					// Actualiser response below.
					PolicyProductType famille = _produitProtection.ObtenirFamille(premiereProtectionPrincipale.ProductCode, false).Donnees;
					var reponse = await _renseignementsProfessionnels.Actualiser(policyEntity.PolicyId, policyEntity.PolicyProductCode, famille, dbContext);
			
					// A failed response, or a successful one without messages, adds nothing; each
					// message becomes a ValidationMessage keyed by its description, with Erreur
					// mapped to Error and every other severity to Warning.
					if (reponse.EstSucces && reponse.Messages.Any())
					{
						messages.AddRange(reponse.Messages.Select(x => new Common.ValidationMessage
						{
							Key = x.Description,
							Type = (x.Severite == Types.Services.Message.SeveriteEnum.Erreur)? ValidationMessageType.Error : ValidationMessageType.Warning
						}));
					}
				}

				// Everything gathered in the first pass is copied into the response before this
				// context is disposed.
				commandResponse.ValidationMessages.AddRange(messages);
			}

			// The policy is reloaded in a fresh context rather than reusing the first pass's
			// entity; insureds are included with their policy here, not their participant.
			using (IPAFendeVanDbContext dbContext = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Main))
			{
				//Ajuste la police, les assurés et leurs protections
				var policyEntity = await dbContext.IPAPolicyEx
					.Where(p => p.PolicyId == command.PolicyId)
					.Include(p => p.Coverages.Select(co => co.InsuredCoverages))
					.Include(p => p.Insureds.Select(s => s.Policy))
					.FirstOrDefaultAsync();

				// When EstCotationSpeciale is false, the policy gets the illustration-too-old rule
				// set and is saved at once, before the insured adjustments run.
				if (!policyEntity.EstCotationSpeciale)
				{
					string[] regles = _adjustmentRulesProvider.GetIllustrationTooOldAdjustmentRules();
					commandResponse.ValidationMessages.AddRange(await _adjustmentHelper.AdjustEntityAsync(policyEntity, EntityType.Policy, regles));
					await dbContext.SaveChangesAsync();
				}

				// The insured rule set depends on EstCotationSpeciale: the standard set when
				// false, the CS set when true.
				List<string> adjustorList = new List<string>();
				adjustorList.AddRange(!policyEntity.EstCotationSpeciale ? _adjustmentRulesProvider.GetInsuredAdjustmentRules() : _adjustmentRulesProvider.GetInsuredAdjustmentRulesCS());


				foreach (FendeVan.Core.Models.Insured assure in policyEntity.Insureds)
				{
					//ajuste l'assuré
					commandResponse.ValidationMessages.AddRange(await _adjustmentHelper.AdjustEntityAsync(assure, EntityType.Insured, adjustorList.ToArray()));

					// Each insured coverage gets only the Insured_BirthDate rule.
					foreach (FendeVan.Core.Models.InsuredCoverage insuredCoverage in assure.InsuredCoverages)
					{
						commandResponse.ValidationMessages.AddRange(await _adjustmentHelper.AdjustEntityAsync(insuredCoverage, EntityType.InsuredCoverage, new[] { "Insured_BirthDate" }));
					}
				}

				// The save depends on the whole ValidationMessages list, first-pass messages
				// included, so it runs whenever any message exists.
				if (commandResponse.ValidationMessages.Any())
				{
					await dbContext.SaveChangesAsync();
				}

				return commandResponse;
			}
		}

		/// <summary>
		/// Only for the one product code checked here, each placement whose fund id is missing from
		/// the available funds is swapped to an available fund with the same plan code, or deleted
		/// when no plan code matches. Either way the effective date may be moved first and a
		/// warning naming the fund is added. Other product codes get an empty list.
		/// </summary>
		private async Task<List<ValidationMessage>> AdjustFonds(IPAPolicyEx policyEntity)
		{
			var listSortie = new List<ValidationMessage>();

			if (policyEntity.PolicyProductCode == "1037400002")
			{
				// Both lookups are synchronous calls that use the current culture's two-letter
				// language.
				var reponseObtenirFonds = _servicePlacement.ObtenirFondsPlacement(new VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete.ObtenirFondsPlacementRequete
				{
					IdPolice = policyEntity.PolicyId,
					Langue = LocalizationHelper.GetTwoLetterLanguageFromCulture()
				});

				var reponseFondsDisponibles = _servicePlacement.ObtenirFondsDisponibles(new VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete.ObtenirFondDisponibleRequete()
				{
					Langue = LocalizationHelper.GetTwoLetterLanguageFromCulture()
				});

				foreach (var placement in reponseObtenirFonds.Donnees.ListePlacement)
				{
					// Placements whose fund id is still available are left alone. Example: with
					// available funds A (plan P1) and B (plan P2), a placement on fund C of plan
					// P2 is moved to B, and one on fund D of plan P3 is deleted.
					if (reponseFondsDisponibles.Donnees.ListeFondsDisponibles.All(a => a.IdFonds != placement.IdFonds))
					{
						if (reponseFondsDisponibles.Donnees.ListeFondsDisponibles.Any(a => a.CodePlan == placement.IPAFonds.CodePlan))
						{
							// This runs before each change, but usually only the first call moves
							// the date, since afterwards it equals today or the 28th of the
							// current month, which the check skips.
							await MettreAJourDateEffective(policyEntity, listSortie);

							await _servicePlacement.MettreAJourFondPlacement(new MettreAJourFondPlacementRequete()
							{
								NomChamps = ChampMiseAJourPlacement.Fond,
								IdPolice = policyEntity.PolicyId,
								IdPlacement = placement.IdPlacement,
								Valeur = reponseFondsDisponibles.Donnees.ListeFondsDisponibles.First(a => a.CodePlan == placement.IPAFonds.CodePlan).IdFonds
							});

							listSortie.Add(new ValidationMessage()
							{
								Key = "AdjustMAJFondPlacement",
								EntityId = policyEntity.PolicyId,
								EntityType = IPAEntityType.Policy,
								Type = ValidationMessageType.Warning,
								Parameters = new List<dynamic>() { placement.IPAFonds.IPAFondsNoms.First().Nom }
							});
						}
						else
						{
							await MettreAJourDateEffective(policyEntity, listSortie);

							await _servicePlacement.SupprimerFondPlacement(new SupprimerFondPlacementRequete()
							{
								IdPlacement = placement.IdPlacement,
								IdPolice = policyEntity.PolicyId,
								EffectuerNotification = false
							});

							listSortie.Add(new ValidationMessage()
							{
								Key = "AdjustSupprimerFond",
								EntityId = policyEntity.PolicyId,
								EntityType = IPAEntityType.Policy,
								Type = ValidationMessageType.Warning,
								Parameters = new List<dynamic>() { placement.IPAFonds.IPAFondsNoms.First().Nom }
							});
						}
					}
				}
			}

			return listSortie;
		}

		/// <summary>
		/// Runs only the PolicyHasEffectiveDateNotProhibitedDays rule set of the policy validators.
		/// When it reports any error, the day moves to the 28th of the same month and year; for
		/// example, a rejected day 30 becomes day 28.
		/// </summary>
		private void AdjustEffectiveDateProhibitedDays(FendeVan.Core.Models.Policy policy)
		{
			IEnumerable<IValidator<IPAPolicyEx>> validators = _validatorFactory.GetValidators<IPAPolicyEx>();
			FluentValidation.Internal.RulesetValidatorSelector validatorSelector = new FluentValidation.Internal.RulesetValidatorSelector(new string[] { "PolicyHasEffectiveDateNotProhibitedDays" });

			// The cast needs an IPAPolicyEx instance, and the one caller shown passes one.
			var results = ((IPAPolicyEx)policy).ValidateEntity(validators, validatorSelector);
			var validationResults = _validationResultHelper.GetValidationErrors(results);

			if (validationResults.Any())
			{
				// Value relies on EffectiveDate being set; the caller assigns it just before this
				// call.
				var dateEffective = policy.EffectiveDate.Value;
				policy.EffectiveDate = new DateTime(dateEffective.Year, dateEffective.Month, 28);
			}
		}

		/// <summary>
		/// Skips when the date already equals today or the 28th of the current UTC month. Otherwise
		/// it opens its own context, sets the stored policy's date to today, marks the policy
		/// obsolete, clears CalcResultsAreUpToDate, applies the prohibited-day rule and saves. It
		/// then adds a warning.
		/// </summary>
		private async Task MettreAJourDateEffective(IPAPolicyEx policy, List<ValidationMessage> listSortie)
		{
			if (policy.EffectiveDate != VALVIVIO.IPA.Service.Core.Models.Tools.DateTimeIPA.Today && policy.EffectiveDate.Value.Date != new DateTime(VALVIVIO.IPA.Service.Core.Models.Tools.DateTimeIPA.UtcNow.Date.Year, VALVIVIO.IPA.Service.Core.Models.Tools.DateTimeIPA.UtcNow.Date.Month, 28))
			{
				using (IPAFendeVanDbContext contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Main))
				{
					// policyEF is a separate copy tracked by this context, so this save is
					// independent of the caller's context.
					var policyEF = contexteBD.IPAPolicyEx.FirstOrDefault(f => f.PolicyId == policy.PolicyId);
					policyEF.EffectiveDate = VALVIVIO.IPA.Service.Core.Models.Tools.DateTimeIPA.Today;
					_outilsEstObsolete.RendreObsolete(policyEF.PolicyId);
					policyEF.CalcResultsAreUpToDate = false;

					AdjustEffectiveDateProhibitedDays(policyEF);

					// Copying the final date back keeps the caller's entity, which the first
					// pass's context tracks, in step with the saved value and lets the guard skip
					// later calls.
					policy.EffectiveDate = policyEF.EffectiveDate;
					await contexteBD.SaveChangesAsync();
				}

				// The warning is added whenever the date was changed, including when the
				// prohibited-day rule then moved it to the 28th.
				listSortie.Add(new ValidationMessage()
				{
					Key = "AdjustDateEffectiveMAJ",
					EntityId = policy.PolicyId,
					EntityType = IPAEntityType.Policy,
					Type = ValidationMessageType.Warning
				});
			}
		}
	}

	/// <summary>
	/// Réponse à la commande AdjustEntityPreCalcCommand
	/// </summary>
	public class AdjustEntityPreCalcCommandResponse : IPACommandResponseWithValidation
	{
		/// <summary>
		/// Copied from the command so the caller can match the response to its policy.
		/// </summary>
		public int PolicyId { get; set; }
		public bool Adjusted { get; set; }
	}

	/// <summary>
	/// Commande de validation de la police
	/// </summary>
	public class IPAValidatePolicyCommand : ShortBus.IAsyncRequest<IPAValidatePolicyCommandResponse>
	{
		/// <summary>
		/// Identifiant de la police
		/// </summary>
		public int PolicyId { get; set; }
	}
}
