using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Notifications;
using FendeVan.Core.Workflows.Insureds.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using Ninject;
using CoverageProduct = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CoverageProduct;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
	public partial class Protection : IProtection, IAssure
	{
		public async Task CreerOptionGRPParDefaut(IPAPolicyEx police, CoverageProduct coverageProduct, IPAPolicyProductOLifEExtension policyProductOlifeExtension, IPACoverageEx protectionEF)
		{
			var coverageProductOlifeExtension = (IPACoverageProductOLifEExtension)coverageProduct.OLifEExtension;

			// The GRP option is added by default only for products in the CI category whose
			// coverage product marks it as mandatory.
			if (policyProductOlifeExtension.IPACategorie == "CI" && coverageProductOlifeExtension.IPAGRPObligatoire == true)
			{
				// A default GRP code set on the coverage product takes precedence; otherwise the
				// code is looked up from the coverage. Nothing is created when neither yields a
				// code.
				var codeProduit = coverageProductOlifeExtension.IPAGRPDefaut != null ? coverageProductOlifeExtension.IPAGRPDefaut : await ObtenirCodeProduitOptionACreer(protectionEF.CoverageId, "GRP");

				if (codeProduit != null)
				{
					// The option is attached to the first insured of the parent coverage.
					await _optionWF.AjouterOption(new AjouterOptionRequete { AssureId = protectionEF.InsuredCoverages.First().InsuredId, CodeProduit = (CoverageProductCode)codeProduit, PoliceId = police.PolicyId, ProtectionParentId = protectionEF.CoverageId, TypeProduit = CoverageType.Option });
				}
			}
		}

		public async Task CreerOptionGRPDParDefaut(IPAPolicyEx police, CoverageProduct coverageProduct, IPAPolicyProductOLifEExtension policyProductOlifeExtension, IPACoverageEx protectionEF)
		{
			var coverageProductOLifEExtension = (IPACoverageProductOLifEExtension)coverageProduct.OLifEExtension;

			if (policyProductOlifeExtension.IPACategorie == "CI" && coverageProductOLifEExtension.IPAGRPDObligatoire == true)
			{
				// Unlike GRP, GRPD has no product-level default code and always uses the lookup.
				var codeProduit = await ObtenirCodeProduitOptionACreer(protectionEF.CoverageId, "GRPD");

				if (codeProduit != null)
				{
					await _optionWF.AjouterOption(new AjouterOptionRequete { AssureId = protectionEF.InsuredCoverages.First().InsuredId, CodeProduit = (CoverageProductCode)codeProduit, PoliceId = police.PolicyId, ProtectionParentId = protectionEF.CoverageId, TypeProduit = CoverageType.Option });
				}
			}
		}

		public async Task<ReponseService> ModifierFamilleProduit(IPACoverageEx protection, ContexteModifierProtection contexte, UpdateCoverageCommand command, List<CoverageFieldChangedNotification> notifications, IIPAFendeVanDbContext contexteBD)
		{
			// Secondary insureds are removed first because the remaining steps only work on the
			// first insured coverage.
			await SupprimerAssuresSecondaires(protection, contexte, command, notifications, contexteBD);

			// Rating values from the previous product family do not carry over; the primary
			// insured starts unrated with no table rating or temporary flat extra.
			var couvertureAssure = (IPAInsuredCoverageEx)protection.InsuredCoverages.First();
			couvertureAssure.IPA_InsuredHasRating = false;
			couvertureAssure.IPA_PermTableRating = 0;
			couvertureAssure.IPA_TempFlatExtra = 0.0M;
			couvertureAssure.IPA_TempFlatExtraDuration = 0;

			await SupprimerOptions(protection, false);

			// The product code is replaced before the supplementary product code is derived, since
			// that lookup reads protection.ProductCode.
			InitialiserProtection(protection, contexte);
			InitialiserCodeProduitSupplementaire(protection);

			return new ReponseService { EstSucces = true };
		}
		private void InitialiserCodeProduitSupplementaire(IPACoverageEx protection)
		{
			var policyProductOlifeExtension = (IPAPolicyProductOLifEExtension)_serviceProduitPolice.ObtenirProduitPourProductCode(protection.ProductCode).Donnees.OLifEExtension;
			// A supplementary product code applies only when the policy product's IPACPP flag
			// equals 1; otherwise it is cleared.
			protection.CodeProduitSupplementaire = policyProductOlifeExtension.IPACPP != 1 ? (CoverageProductCode?)null : policyProductOlifeExtension.IPACodeProduitSuppDefaut;
		}

		private async Task<CoverageProduct> MettreAJourProduit(IPACoverageEx protection, ContexteModifierProtection contexte, CoverageProduct coverageProduct)
		{
			// The short name is cleared for every product change and is only rebuilt for special
			// quotes.
			protection.ShortName = null;

			// For a special quote with no product supplied, the product is looked up again by the
			// requested coverage code, and a plan code is derived using the product's sale
			// expiration date. A null product outside a special quote throws on the next line.
			if (coverageProduct == null && ((IPAPolicyEx)protection.Policy).EstCotationSpeciale)
			{
				coverageProduct = _serviceProduitProtection.ObtenirProduit(contexte.Protection.CodeProtection, protection.CoverageLivesType, true).Donnees;
				protection.EstCotationSpeciale = true;
				protection.ProductCode = coverageProduct.ProductCode;
				protection.ShortName = _determinationCodePlan.DeterminerCodePlan(new DeterminerCodePlanRequete { Protection = protection, Date = coverageProduct.SaleExpirationDate }).Donnees.CodePlan;
			
			}
			protection.ProductCode = coverageProduct.ProductCode;
			protection.InitialGuaranteedPremiumPeriod = coverageProduct.GuarInitRenewYrs;
			protection.LevelTermPeriod = coverageProduct.InitialPremRenewYrs;
			return coverageProduct;
		}

		public IEnumerable<ValidationMessage> ValiderAdmissibiliteUnderwritingClass(IPACoverageEx protection)
		{
			// Only this ruleset runs, so other coverage rules do not add messages here.
			var ensembleValidations = new[] { "ValidationChangementProduitOuMontantContexte_5_3_5" };
			var validationResults = protection.ValidateEntity(_coverageValidators, new FluentValidation.Internal.RulesetValidatorSelector(ensembleValidations));

			var validationMessages = new List<ValidationMessage>();
			foreach (var validationFailure in validationResults.SelectMany(x => x.Errors))
			{
				// Each failure's custom state is expected to carry a ValidationMessage; its key is
				// replaced with the rule's error message.
				var validationMessage = (validationFailure.CustomState as ValidationMessage) ?? Mapper.Map<ValidationMessage, ValidationMessage>((ValidationMessage)validationFailure.CustomState);
				validationMessage.Key = validationFailure.ErrorMessage;
				validationMessages.Add(validationMessage);
			}

			return validationMessages;
		}

		private async Task AjusterOptionAutonomie(IPACoverageEx protection, ContexteModifierProtection contexte)
		{
			if (protection.ChildCoverages != null && protection.ChildCoverages.Any(a => a.ProductCode == CoverageProductCode.OPT_AUTONOMIE))
			{
				var garantieAutonomie = _serviceProduitGarantie.ObtenirGarantie(protection.Policy.PolicyProductCode, CoverageProductCode.OPT_AUTONOMIE, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees;
				var garantieAutonomieIPA = _serviceProduitGarantie.ObtenirIPAGarantieComp(protection.Policy.PolicyProductCode, CoverageProductCode.OPT_AUTONOMIE, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees;
				// The multiple adjustment runs before the parent amount is read below, so the
				// minimum check and the 1% calculation use the adjusted amount.
				contexte.ValidationMessages.AddRange(_adjustmentHelper.AdjustEntityAsync(protection, EntityType.Protection, "OptionAutonomieMontantDoitEtreDuBonMultiple").Result);

				decimal? montantProtectionOptionAutonomie = protection.CaseTransactions.First().Amount;

				// Below the option's minimum coverage amount, the option is removed rather than
				// adjusted, and a notification tells the user which minimum applied. A null parent
				// amount makes this comparison false, so the adjustment branch runs instead.
				if (montantProtectionOptionAutonomie < (decimal)garantieAutonomieIPA.IPAMinMontantProtection)
				{
					await _optionWF.SupprimerOption(new SupprimerOptionRequete { ProtectionId = protection.ChildCoverages.First(f => f.ProductCode == CoverageProductCode.OPT_AUTONOMIE).CoverageId, EffectuerNotification = false });
					contexte.ValidationMessages.Add(new ValidationMessage
					{
						EntityId = protection.CoverageId,
						EntityType = EntityType.Protection,
						EntityInfo = _serviceUtilitaireIllustration.ObtenirNoCouverture(protection.ChildCoverages.First(f => f.ProductCode == CoverageProductCode.OPT_AUTONOMIE)).Donnees.GetValueOrDefault() + 1,
						Type = ValidationMessageType.Notification,
						Limits = new List<object> { garantieAutonomieIPA.IPAMinMontantProtection.ToString("C0", System.Globalization.CultureInfo.CurrentCulture) },
						Key = "SuppressionOptionSurChangementMontantProtection"
					});
				}
				else
				{
					var caseTransaction = protection.ChildCoverages.First(f => f.ProductCode == CoverageProductCode.OPT_AUTONOMIE).CaseTransactions.First();
					// The option amount is 1% of the parent coverage amount, capped at the highest
					// MaxIssueAmt among the option's underwriting classes; e.g. a 250,000 parent
					// gives 2,500, or the cap if it is lower.
					decimal montantOptionAutonomie = protection.CaseTransactions.First().Amount.Value * 0.01m;
					caseTransaction.Amount = (montantOptionAutonomie > garantieAutonomie.UnderwritingClassProductList.Max(m => m.MaxIssueAmt)) ? (decimal?)garantieAutonomie.UnderwritingClassProductList.Max(m => m.MaxIssueAmt) : (decimal?)montantOptionAutonomie;
				}
			}

		}

		private async Task AjusterInvaliditeRenteMensuelle(IPACoverageEx protection, ContexteModifierProtection contexte)
		{
			contexte.ValidationMessages.AddRange(_adjustmentHelper.AdjustEntityAsync(protection, EntityType.Protection, "InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple").Result);
		}

		private void InitialiserProtection(IPACoverageEx protection, ContexteModifierProtection contexte)
		{
			protection.ProductCode = contexte.CoverageConfiguration.CoverageProductCode;
			protection.CoverageLivesType = contexte.CoverageConfiguration.CoverageLivesType;
			protection.InitialGuaranteedPremiumPeriod = contexte.CoverageConfiguration.InitialGuaranteedPremiumPeriod;
			protection.LevelTermPeriod = contexte.CoverageConfiguration.LevelTermPeriod;
			protection.RenewalProtectionBenefit = false;
			protection.EarlyCoverageTermination = false;
			protection.IPA_OffrePreferentielle = false;
			protection.EstTransformation = false;
			protection.ShortName = null;

			var underwritingClassProducts = _serviceProduitProtection.ObtenirProduit(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees.UnderwritingClassProductList;
			var (montantMinimal, montantMaximal) = ObtenirMontantMinMax(underwritingClassProducts);
			var montantActuel = protection.CaseTransactions.First().Amount ?? 0.00m;

			// Only an out-of-range amount is replaced; an amount that still fits the new product's
			// issue limits is kept. A null amount is treated as zero, so it is replaced whenever
			// the minimum is above zero.
			if (montantActuel < montantMinimal || montantActuel > montantMaximal)
			{
				decimal montantValide = contexte.CoverageConfiguration.CaseTransactions.First().Amount;
				foreach (var caseTransaction in protection.CaseTransactions)
				{
					// Every transaction of the coverage gets the same configured amount so they
					// stay consistent with each other.
					caseTransaction.Amount = montantValide;
				}
			}
		}

		private (decimal montantMinimal, decimal montantMaximal) ObtenirMontantMinMax(IEnumerable<UnderwritingClassProduct> underwritingClassProducts)
		{
			// With no minimum defined, any amount passes the lower bound; with no maximum defined,
			// decimal.MaxValue means the upper bound is never exceeded. Min and Max throw on an
			// empty class list.
			decimal montantMinimal = underwritingClassProducts.Min(x => x.MinIssueAmt) ?? 0.0m;
			decimal montantMaximal = underwritingClassProducts.Max(x => x.MaxIssueAmt) ?? decimal.MaxValue; // montant maximal non défini

			return (montantMinimal, montantMaximal);
		}

		public async Task<ReponseService> ReactualiserUnderwritingClass(ReactualiserIllustrationRequete requete)
		{
			using (var dbContext = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.FendeVan))
			{
				// Insured coverages are loaded eagerly so the eligibility check can read them
				// within this context.
				var ipaPolice = await dbContext.IPAPolicyEx.Where(p => p.PolicyId == requete.Police.PolicyId)
																 .Include(p => p.Coverages.Select(co => co.InsuredCoverages))
																 .FirstOrDefaultAsync();

				foreach (var protection in ipaPolice.Coverages.Where(x => x.CoverageType == CoverageType.Protection))
				{
					await VerifierAdmissibilite((IPACoverageEx)protection);
				}

				// Changes made by the eligibility checks are saved once, after every protection
				// coverage has been processed.
				await dbContext.SaveChangesAsync();
			}

			return new ReponseService { EstSucces = true };
		}
	}
}
