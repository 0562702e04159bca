/*
 * Lists the short names that apply to one coverage. Obtenir loads the coverage and its policy from
 * the IPA database. It then asks the plan code management service for entries matching the policy
 * product code and the coverage product code, and splits each entry into its plan code
 * definitions, each tagged with the entry's method code and dates. CodeDePlanPasseFiltre keeps or
 * drops each definition by a rule chosen by the method code, sometimes calling the guarantee,
 * protection and policy product services. The definitions that pass are assembled into
 * ShortNameInfo and de-duplicated; the static comparer and family set are shared by all instances
 * and never change.
 */
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Helpers;
using VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Properties;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
	public class ListeShortNames : Interface.BusinessComponent.IListeShortNames
	{
		/// <summary>
		/// Equality used by Distinct in Obtenir, so assembled ShortNameInfo values that this
		/// comparer treats as equal give a single entry.
		/// </summary>
		private static readonly ShortNameInfoComparer _shortnameInfoComparer = new ShortNameInfoComparer();
		/// <summary>
		/// Product families whose hierarchical weight becomes the discriminant in method "8"; it
		/// holds enum names, which are compared with the tc string of the product family's policy
		/// product type.
		/// </summary>
		private static readonly HashSet<string> _famillesAvecPoidsHierarchique = new HashSet<string>
		{
			PolicyProductType.ASSU_COL.ToString(),
			PolicyProductType.PROTECTION_II.ToString()
		};

		private readonly IGestionCodeDePlan _serviceGestionCodeDePlan;
		private readonly Interface.Assembleur.IListeShortNames _assembleurShortName;
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IProduitGarantie _serviceProduitGarantie;
		private readonly IProduitProtection _serviceProduitProtection;
		private readonly IProduitPolice _serviceProduitPolice;

		public ListeShortNames(IGestionCodeDePlan serviceGestionCodeDePlan,
			Interface.Assembleur.IListeShortNames assembleurShortName,
			IFendeVanDbContextFactory dbContextFactory,
			IProduitGarantie serviceProduitGarantie,
			IProduitProtection serviceProduitProtection,
			IProduitPolice serviceProduitPolice)
		{
			_serviceGestionCodeDePlan = serviceGestionCodeDePlan;
			_assembleurShortName = assembleurShortName;
			_dbContextFactory = dbContextFactory;
			_serviceProduitGarantie = serviceProduitGarantie;
			_serviceProduitProtection = serviceProduitProtection;
			_serviceProduitPolice = serviceProduitPolice;
		}

		/// <summary>
		/// Each management entry gives one tuple per plan code definition, carrying the entry's
		/// method code and its effective and expiration dates; ToList runs the filter and the
		/// assembly before the result is returned.
		/// </summary>
		public async Task<IEnumerable<ShortNameInfo>> Obtenir(int protectionId)
		{
			var protection = await ObtenirProtection(protectionId);
			return _serviceGestionCodeDePlan.ObtenirListeGestionCodePlanInfo
				(protection.Policy.PolicyProductCode, protection.ProductCode).Donnees
				.SelectMany(x => x.IPAGestionCodePlan.IPAListeCodePlan, (i, def) => (
					Methode: i.IPAGestionCodePlan.IPAMethodeGestionCodePlan.Attributes.tc,
					CodePlanDef: def,
					i.DateEffective,
					i.DateExpiration))
				.Where(x => CodeDePlanPasseFiltre(x.CodePlanDef, x.Methode, protection))
				.Select(x => _assembleurShortName.Assembler(x.CodePlanDef, x.DateEffective, x.DateExpiration))
				.Distinct(_shortnameInfoComparer)
				.ToList();
		}

		/// <summary>
		/// Returns the coverage with the given id, or throws ServiceException when no policy holds
		/// it.
		/// </summary>
		private async Task<IPACoverageEx> ObtenirProtection(int protectionId)
		{
			using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
			{
				// Proxies and lazy loading are off and the context is disposed on return, so the
				// navigation properties read later (coverages, their children and parent, the
				// participation) have to be loaded by the Include calls below.
				contexteBD.Configuration.ProxyCreationEnabled = false;
				contexteBD.Configuration.LazyLoadingEnabled = false;

				var police = await contexteBD.IPAPolicyEx
					.AsNoTracking()
					.Include(x => x.Coverages)
					.Include(x => x.Coverages.Select(y => y.ChildCoverages))
					.Include(x => x.Coverages.Select(y => y.ParentCoverage))
					.Include(x => x.IPAParticipation)
					.Where(x => x.Coverages.Any(c => c.CoverageId == protectionId))
					.FirstOrDefaultAsync();

				// The query returns the policy, not the coverage, so the coverage is picked again
				// from the policy's list; the as cast gives null for any other coverage type,
				// which also ends in the exception.
				return police?.Coverages?.FirstOrDefault(x => x.CoverageId == protectionId) as IPACoverageEx
					?? throw new ServiceException(Resources.journal_0007);
			}
		}

		/// <summary>
		/// Decides from the management method code whether a plan code definition applies to the
		/// coverage; any method code not listed accepts every definition.
		/// </summary>
		private bool CodeDePlanPasseFiltre(IPACodePlanDef definitionCodePlan, string methode, IPACoverageEx couverture)
		{
			switch (methode)
			{
				case "5":
					var participation = ((IPAPolicyEx)couverture.Policy).IPAParticipation;
					// With accro participation, the definition's guaranteed supplement must equal
					// the participation's duration code, and only "10" or "V" can match; any other
					// duration rejects every definition. Without accro, only "NA" definitions
					// pass.
					if (participation.CodeOptionParticipation == CodeOptionParticipation.IPA_ACCRO)
					{
						return (participation.CodeDureeSupplement == "10"
							&& definitionCodePlan.IPASupplementGaranti == "10")
							|| (participation.CodeDureeSupplement == "V"
							&& definitionCodePlan.IPASupplementGaranti == "V");
					}
					else
					{
						return definitionCodePlan.IPASupplementGaranti == "NA";
					}
				case "6":
					// Method "6": the MG type values of this coverage's child options are
					// summed and must equal the plan code's combination. Sum over nullable ints
					// skips nulls, and no children gives 0.
					var optionsMG = couverture.Policy.Coverages
						.Where(x => x.ParentCoverageId == couverture.CoverageId && x.CoverageType == CoverageType.Option)
						.Select(x => _serviceProduitGarantie.ObtenirIPAGarantieComp(((IPAPolicyEx)couverture.Policy).PolicyProductCode, x.ProductCode, DateTimeIPA.Today, true).Donnees?.IPATypeOptionMG)
						.Sum();
					return definitionCodePlan.IPACombinaisonOptionMG == optionsMG;
				case "7":
					// Method "7" rejects every definition, so its plan codes never appear.
					return false;
				case "8":
					// The parent coverage is looked up in the policy's coverages; First throws if
					// it is not there.
					var protectionII = couverture.Policy.Coverages.First(x => x.CoverageId == couverture.ParentCoverageId);
					var hasProtectionIIInChildCoverages = protectionII.ChildCoverages.Any(x => (int)x.ProductCode == 1037418200 || (int)x.ProductCode == 1037418400);
					// Stays -1, which matches none of the checks below, unless the parent's
					// product family is in the weighted family set.
					var discriminant = -1;

					var asProduit = _serviceProduitProtection.ObtenirProduit(protectionII.ProductCode, DateTimeIPA.Today, true);
					if (_famillesAvecPoidsHierarchique.Contains(((IPACoverageProductOLifEExtension)asProduit.Donnees.OLifEExtension).IPAFamilleProduit.PolicyProductTypeCode.Attributes.tc))
					{
						discriminant = asProduit.Donnees.OLifEExtension.IPAPoidsHierarchique;
					}
					var produitPolice = _serviceProduitPolice.ObtenirProduitPourProductCode(protectionII.ProductCode).Donnees;

					//N° 30 (Police = Affinité 07/2009, option Revenu à vie) ET(couverture de base = Individuel standard) - voir la Note 4
					//N° 60 (Police = Affinité 07/2009, option Revenu à vie) ET(AS = Avec protection III) - voir la Note 4
					//N° 121 (Police = Affinité 07/2009, option Revenu à vie) ET(AS = Inv – montant 10 000 $ majoré de 3 %) – voir la Note 4
					//N° 122 (Police = Affinité 07/2009, option Revenu à vie) ET(AS = Inv – montant 20 000 $ majoré de 3 %) – voir la Note 4
					//N° 123 (Police = Affinité 07/2009, option Revenu à vie) ET(AS = Inv – montant 100 000 $ majoré de 3 %) – voir la Note 4
					//Cochée uniquement si Police = Affinité 07/2009, option Revenu à vie. Non applicable dans les autres cas.
					var optionRevenuAVie = (produitPolice.OLifEExtension.IPACPP ?? 0) != 0;
					// Bit weights are added up: 1 when the coverage has either listed code and the
					// parent has one of the listed children; 2, 4 or 8 for code 1037418321 with
					// discriminant 10, 20 or 100; and 16 for a non-zero CPP. Example: coverage
					// 1037418321 with such a child, discriminant 20 and CPP set gives 1+4+16=21,
					// which must equal the definition's GRP discriminant. The discriminant holds
					// only one value, so at most one of 2, 4 and 8 is added.
					var poidsTotal = 0;
					if (((int)couverture.ProductCode == 1037418316 || (int)couverture.ProductCode == 1037418321) && hasProtectionIIInChildCoverages)
					{
						poidsTotal += 1;
					}
					if ((int)couverture.ProductCode == 1037418321 && discriminant == 10)
					{
						poidsTotal += 2;
					}
					if ((int)couverture.ProductCode == 1037418321 && discriminant == 20)
					{
						poidsTotal += 4;
					}
					if ((int)couverture.ProductCode == 1037418321 && discriminant == 100)
					{
						poidsTotal += 8;
					}
					if (optionRevenuAVie)
					{
						poidsTotal += 16;
					}
					return definitionCodePlan.IPADiscriminantGRP == poidsTotal;
				case "9":
					// Takes the first option under this coverage whose product code is in the GRP
					// list; First throws when there is none.
					var couvertureGRP = couverture.Policy.Coverages.First(x => x.CoverageType == CoverageType.Option
						&& x.ParentCoverageId == couverture.CoverageId
						&& FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.ProductCodesGRP.Contains(x.ProductCode));
					return definitionCodePlan.IPAProductCodeGRP == couvertureGRP.ProductCode;
				case "10":
					// Method "10" compares against the first coverage of type Coverage on the
					// policy, and throws if there is none.
					var couvertureProtection = couverture.Policy.Coverages.First(x => x.CoverageType == CoverageType.Coverage);
					return definitionCodePlan.ProductCode == couvertureProtection.ProductCode;
				default:
					return true;
			}
		}
	}
}
