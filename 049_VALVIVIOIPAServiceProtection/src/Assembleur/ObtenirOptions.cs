/*
 * Builds a CovOptionsInfo for one coverage option from its product definition, the policy product,
 * the selected option and an optional list of supplementary product codes. Assembler copies
 * identifiers and extension data directly and uses two private helpers for the derived values: the
 * guarantee amount type and the applicable choices. The single insuredCovOption passed in becomes
 * the only entry in InsuredCovOptions, Insureds and MontantsApplicables stay null, and the child
 * insured list starts empty.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Core.Models.Workflows.CovOptions.Queries;
using CoverageType = FendeVan.Core.Models.Constants.CoverageType;
using CoverageProductCode = FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode;

namespace VALVIVIO.IPA.Service.Protection.Assembleur
{
    public class ObtenirOptions : IObtenirOptions
    {
        public CovOptionsInfo Assembler(Service.Core.Models.Models.ACORD2.CovOptionProduct covOptionProduct, bool isApplicable, int? protectionId, int? parentProtectionId, 
            InsuredCovOption insuredCovOption, PolicyProduct produitPolice, IPACoverageEx optionSelectionne, List<CodeProduitSupplementaire> listeCodeProduitSupplementaires)
        {
            CovOptionsInfo covOptionsInformation = new CovOptionsInfo();

            // The identifier is the product code's numeric enum value as text; a code whose value
            // is 12 gives "12".
            covOptionsInformation.CovOptionUniqueIdentifier = ((int)covOptionProduct.ProductCode).ToString();
            covOptionsInformation.ProductCode = covOptionProduct.ProductCode;
            covOptionsInformation.IsApplicable = isApplicable;
            covOptionsInformation.CoverageId = protectionId;
            covOptionsInformation.ParentCoverageId = parentProtectionId;          
            covOptionsInformation.Insureds = null;
			// Any non-null list, even an empty one, gives Optionnel; only a null list falls back
			// to the rule in ObtenirTypeMontantGarantie.
			covOptionsInformation.TypeMontantGarantie = listeCodeProduitSupplementaires is null ? ObtenirTypeMontantGarantie(covOptionProduct) : TypeDetail.Optionnel;
            covOptionsInformation.MontantsApplicables = null;
            covOptionsInformation.ChoixApplicables = ObtenirChoixApplicables(covOptionProduct,produitPolice);
            // The coverage type comes from parsing the tc attribute string as an int and casting
            // it to the enum; a non-numeric tc throws FormatException.
            covOptionsInformation.TypeCovOption = (CoverageType)int.Parse(((IPAGarantieComp)covOptionProduct.OLifEExtension.IPAGarantieComp).IPANiveauProtection.Attributes.tc);
            covOptionsInformation.AllChildInsuredsOnPolicy = new List<IPAInsuredMiniInformation>();
            covOptionsInformation.Sequence = covOptionProduct.Sequence;
            covOptionsInformation.InsuredCovOptions = new List<InsuredCovOption>() { insuredCovOption };
            // optionSelectionne may be null, and then both PeriodeProlongation and
            // CodeProduitSupplementaire are null.
            covOptionsInformation.PeriodeProlongation = optionSelectionne?.PeriodeProlongation;
            covOptionsInformation.CodeProtection = ((IPAGarantieComp)covOptionProduct.OLifEExtension.IPAGarantieComp).IPACodeProtection;
            covOptionsInformation.Categorie = ((IPAGarantieComp)covOptionProduct.OLifEExtension.IPAGarantieComp).IPACategorie;
            covOptionsInformation.IPACPP = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPACPP;
            covOptionsInformation.PlanName = covOptionProduct.PlanName;
            covOptionsInformation.CodeProduitSupplementaire = optionSelectionne?.CodeProduitSupplementaire;
            covOptionsInformation.ListeProduitsSupplementaire = listeCodeProduitSupplementaires;
            
            return covOptionsInformation;
        }

        private IPADefinitionCIA ObtenirChoixApplicables(Service.Core.Models.Models.ACORD2.CovOptionProduct covOptionProduct, PolicyProduct produitPolice)
        {
            // Only product codes listed in AvenantsPPPH get a choice definition; every other code
            // gets null.
            if (CoverageProductCode.AvenantsPPPH.Contains(covOptionProduct.ProductCode))
            {
                IPAPolicyProductOLifEExtension polOLifE = (IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension;

                    // First throws InvalidOperationException if no definition has IPATypeCIA equal
                    // to "H".
                    return polOLifE.IPAInvalidite.IPAListeIPADefinitionCIA.First(x => x.Attributes.IPATypeCIA == "H");
            }
            return null;
        }

        private TypeDetail ObtenirTypeMontantGarantie(Service.Core.Models.Models.ACORD2.CovOptionProduct covOptionProduct)
        {
            // If the extension is not an IPACovOptionOLifEExtension, the result is Libre.
            if (covOptionProduct.OLifEExtension is IPACovOptionOLifEExtension covOLife)
            {
                // Only the protection code "PPPH" yields Specifie; every other code also gives
                // Libre.
                if (covOLife.IPAGarantieComp.IPACodeProtection == "PPPH")
                {
                    return TypeDetail.Specifie;
                }
            }


            return TypeDetail.Libre;
        }
    }
}
