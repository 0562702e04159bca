/*
 * Models IPA extension data attached to policy products, coverage products and coverage options.
 * IPAPolicyProductOLifEExtension holds disability and health-care settings and regime products.
 * IPACoverageProductOLifEExtension holds the product family, plan-code management, groupings and
 * eligibility items. IPACovOptionOLifEExtension wraps an IPAGarantieComp with offered amounts and
 * a sub-table calculation method. IPAFamilleProduit.Assigner links the levels by copying values
 * from a PolicyProduct whose extension is an IPAPolicyProductOLifEExtension. Constructors create
 * nested objects and lists in advance, so a new instance can be filled in place.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    public class IPAPolicyProductOLifEExtension : PolicyProductOLifEExtension
    {
        public IPAPolicyProductOLifEExtension()
        {
            // The base constructor runs first, so this replaces whatever it stored with an
            // IPAPolicyProductConfiguration instance.
            base.PolicyProductConfiguration = new IPAPolicyProductConfiguration();
            IPAInvalidite = new IPAInvalidite();
            IPASoinsSante = new IPASoinsSante();
            // This is a plain list of IPAProduit, not the IPAListeProduitsRegime wrapper class.
            IPAListeProduitsRegime = new List<IPAProduit>();
        }

        public int Sequence { get; set; }

        public string IPACategorie { get; set; }

        public string IPACategorieProdSuppl { get; set; }

        public int? MaxNbPreneur { get; set; }

        public decimal? IPAMontantMinRMC { get; set; }

        public int IPAStandalone { get; set; }

        public int IPACPP { get; set; }

        #region Extensions to PolicyProduct
        public IPAInvalidite IPAInvalidite { get; set; }

        public IPASoinsSante IPASoinsSante { get; set; }

        /// <summary>
        /// CoverageProductCode is a value type, since it is made nullable elsewhere, so this
        /// non-nullable member holds its default until it is set.
        /// </summary>
        public CoverageProductCode IPACodeProduitSuppDefaut { get; set; }
        public List<IPAProduit> IPAListeProduitsRegime { get; set; }
        #endregion
    }

    public class IPACoverageProductOLifEExtension : OLifEExtension
    {
        /// <summary>
        /// Every object and list member is created here; strings and nullable values stay null. The
        /// IPAFamilleProduit created here has no IPAInvalidite until Assigner runs, and it is a
        /// separate object from this class's own IPAInvalidite.
        /// </summary>
        public IPACoverageProductOLifEExtension()
        {
            IPAOffrePreferentielle = new IPAOffrePreferentielle();
            IPAStatutRegulierMineur = new AttributeValueItem();
            IPAFamilleProduit = new IPAFamilleProduit();
            IPAAdmissibleRMC = new AttributeValueItem();
            IPARegroupementsProduits = new List<IPARegroupementProduits>();
            IPAGestionCodePlan = new IPAGestionCodePlan();
            IPAInvalidite = new IPAInvalidite();
        }

        public string IPACodeProtection { get; set; }

        public int IPAPoidsHierarchique { get; set; }

        public int IPAPrimeNivelee { get; set; }

        public int IPAIndicateurVR { get; set; }

        public int IPAPrioriteCalcul { get; set; }

        public bool? IPAGRPObligatoire { get; set; }

        public bool? IPAGRPDObligatoire { get; set; }
        /// <summary>
        /// This is nullable, unlike the policy-level IPACodeProduitSuppDefaut, so null means no
        /// default was given.
        /// </summary>
        public CoverageProductCode? IPAGRPDefaut { get; set; }

        #region Extensions to CoverageProduct
        public IPAOffrePreferentielle IPAOffrePreferentielle { get; set; }

        public AttributeValueItem IPAStatutRegulierMineur { get; set; }

        public IPAFamilleProduit IPAFamilleProduit { get; set; }
        /// <summary>
        /// IPAFamilleProduit also has an IPACategorie, which Assigner fills; the two are separate
        /// values and nothing here keeps them in step.
        /// </summary>
        public string IPACategorie { get; set; }
        public string IPASuffixeCategorie { get; set; }

        public int IPAPourcentageEquivalence { get; set; }

        public decimal? IPAMontantMinimumSansTransformation { get; set; }

        public int? IPAIndicateurEpargnant { get; set; }

        public AttributeValueItem IPAAdmissibleRMC { get; set; }

        public decimal? IPAMontantMinRMC { get; set; }

        public List<IPARegroupementProduits> IPARegroupementsProduits { get; set; }

        public IPAGestionCodePlan IPAGestionCodePlan { get; set; }

        public string IPAModeEcheance { get; set; }

        public int? IPAVersionTexteRapport { get; set; }
        #endregion

        /// <summary>
        /// IPAInvalidite LorleniaProductData extension object.
        /// </summary>
        public IPAInvalidite IPAInvalidite { get; set; }

        /// <summary>
        /// Régime du produit
        /// </summary>
        public string IPARegime { get; set; }
    }

    public class IPACovOptionOLifEExtension : OLifEExtension
    {
        public IPACovOptionOLifEExtension()
        {
            IPAGarantieComp = new IPAGarantieComp();
            // CoBenefits starts as an empty List but is typed ICollection, so the setter accepts
            // any collection. GarantieParent is not created and stays null until it is set.
            CoBenefits = new List<VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CovOptionProduct>();
        }

        public IPAGarantieComp IPAGarantieComp { get; set; }

        public decimal? IPAMontantMinimumSansTransformation { get; set; }

        public VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CovOptionProduct GarantieParent { get; set; }
        public ICollection<VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CovOptionProduct> CoBenefits { get; set; }
    }

    public class IPACodePlanDef
    {
        /// <summary>
        /// Only the two exclusion items are created in advance; string members stay null and the
        /// CoverageProductCode members hold their defaults.
        /// </summary>
        public IPACodePlanDef()
        {
            IPAExclusionCalcul = new AttributeValueItem();
            IPAExclusionExoInv = new AttributeValueItem();
        }
        public string IPACodePlan { get; set; }

        public string IPABareme { get; set; }

        public int IPAPoidsHierarchique { get; set; }

        public int IPAPrimeNivelee { get; set; }

        public int IPANiveauProtection { get; set; }

        public string IPASupplementGaranti { get; set; }

        public InsuredType IPATypeAssure { get; set; }

        public AttributeValueItem IPAExclusionCalcul { get; set; }

        public AttributeValueItem IPAExclusionExoInv { get; set; }

        public int IPACombinaisonOptionMG { get; set; }

        public int IPADiscriminantGRP { get; set; }

        public CoverageProductCode IPAProductCodeGRP { get; set; }

        public CoverageProductCode ProductCode { get; set; }
    }

    public class IPAFamilleProduit
    {
        public IPAFamilleProduit()
        {
            AgeCalculationType = new AttributeValueItem();
            PolicyProductTypeCode = new AttributeValueItem();
        }

        public AttributeValueItem AgeCalculationType { get; set; }
        public AttributeValueItem PolicyProductTypeCode { get; set; }

        public string IPACategorie { get; set; }

        public string IPACategorieProdSuppl { get; set; }

        public IPAInvalidite IPAInvalidite { get; set; }

        /// <summary>
        /// Assigner fills the family from a policy product. PolicyProductTypeCode and the three
        /// extension values are overwritten on each call. AgeCalculationType is copied only while
        /// its own tc attribute is null, so a value already set on the family wins. For example,
        /// with tc already set, only the other four members change.
        /// </summary>
        public void Assigner(PolicyProduct policyProduct)
        {
            PolicyProductTypeCode = policyProduct.PolicyProductTypeCode;
            // This reads Attributes.tc on the current item, so AgeCalculationType must not have
            // been set to null. The constructor creates it, so a fresh instance passes this check.
            if (AgeCalculationType.Attributes.tc == null)
            {
                AgeCalculationType = policyProduct.AgeCalculationType;
            }

            // The extension must be an IPAPolicyProductOLifEExtension, or the cast throws
            // InvalidCastException; a null extension throws NullReferenceException on member
            // access. Either failure comes after the first assignments, so those changes remain.
            // The IPAInvalidite reference is shared, not copied, so edits through either owner
            // show in both.
            IPAInvalidite = ((IPAPolicyProductOLifEExtension)policyProduct.OLifEExtension).IPAInvalidite;
            IPACategorie = ((IPAPolicyProductOLifEExtension)policyProduct.OLifEExtension).IPACategorie;
            IPACategorieProdSuppl = ((IPAPolicyProductOLifEExtension)policyProduct.OLifEExtension).IPACategorieProdSuppl;
        }
    }

    public class IPAGarantieComp
    {
        /// <summary>
        /// The property initializer runs before the constructor body, so this list exists even
        /// though the constructor does not set it.
        /// </summary>
        public List<ProductCode> IPAListeCodeProduitSupp { get; set; } = new List<ProductCode>();

        /// <summary>
        /// All object and list members are created; strings and nullable values start null, while
        /// the ints and the decimal start at 0.
        /// </summary>
        public IPAGarantieComp()
        {
            IPAStatutRegulierMineur = new AttributeValueItem();
            IPANiveauProtection = new AttributeValueItem();
            IPAExclusionExoInv = new AttributeValueItem();
            IPAMontantsOfferts = new List<IPAMontantDef>();
            IPAGestionCodePlan = new IPAGestionCodePlan();
            IPAFractureEnfant = new VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions.IPAFractureEnfant();
            IPAMethodeGestionSousTable = new IPAMethodeGestionSousTable();
        }

        public VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions.IPAFractureEnfant IPAFractureEnfant { get; set; }

        public IPAGestionCodePlan IPAGestionCodePlan { get; set; }

        public AttributeValueItem IPANiveauProtection { get; set; }

        public string IPACodeProtection { get; set; }

        public AttributeValueItem IPAStatutRegulierMineur { get; set; }

        public AttributeValueItem IPAExclusionExoInv { get; set; }

        public int IPAMaxMontantParEnfant { get; set; }

        public int IPAMaxNbAssuresParEnfant { get; set; }

        public List<IPAMontantDef> IPAMontantsOfferts { get; set; }

        public int IPAEcheancePrime { get; set; }

        public int IPAPrioriteCalcul { get; set; }

        public int IPAOrdreTriProtection { get; set; }

        public int IPAOrdreTriSommaire { get; set; }

        public string IPACategorie { get; set; }

        public string IPASuffixeCategorie { get; set; }

        public int IPAMontantAssuranceEPIMax { get; set; }

        public int IPAPourcentageEquivalence { get; set; }

        public int IPAMultipleMontantProtection { get; set; }

        public int IPAMinMontantProtection { get; set; }

        public int IPATypeOptionMG { get; set; }

        public string IPAOrdreTriOption { get; set; }

        public int? IPAVersionTexteRapport { get; set; }

        public decimal IPAMaxMultiplicateurSommeMnt { get; set; }

        public IPAMethodeGestionSousTable IPAMethodeGestionSousTable { get; set; }

        /// <summary>
        /// Représente la capacité maximum associée au calcul
        /// </summary>
        public decimal? IPAMaxMontantRisque { get; set; }
    }

    /// <summary>
    /// This is an entry of IPAGarantieComp.IPAListeCodeProduitSupp. Its Sequence is a string,
    /// unlike the int Sequence of IPAMontant. IPAEstDefaut is non-nullable, so an unset flag reads
    /// false.
    /// </summary>
    public class ProductCode : AttributeValueItemsType<ProductCode.Attributs>
    {
        public class Attributs : AttributeItemsType<Attributs>
        {
            public string Sequence { get; set; }
            public string IPARegime { get; set; }
            public bool IPAEstDefaut { get; set; }
            public int? IPAProvince { get; set; }
        }
    }

    /// <summary>
    /// The attributes name a source cell and a destination cell, each as a sub-table number plus a
    /// position within it. The ints are non-nullable, so an unset field reads 0, the same as an
    /// explicit 0.
    /// </summary>
    public class IPAMethodeGestionSousTable : AttributeValueItemsType<IPAMethodeGestionSousTable.Attributs>
    {
      
        public class Attributs : AttributeItemsType<Attributs>
        {
            /// <summary>
            /// Indique le numéro de la sous-table de la cible du calcul
            /// </summary>
            public int IPANumeroSousTableDestination { get; set; }
            
            /// <summary>
            /// Indique la position dans la sous-table de la cible du calcul
            /// </summary>
            public int IPAPositionSousTableDestination { get; set; }

            /// <summary>
            /// Indique le numéro de la sous-table de la source du calcul
            /// </summary>
            public int IPANumeroSousTableSource { get; set; }

            /// <summary>
            /// Indique la position dans la sous-table de la source du calcul
            /// </summary>
            public int IPAPositionSousTableSource { get; set; }
        }
    }

    public class IPAMontantDef : AttributeValueItemsType<IPAMontantDef.Attributs>
    {
        public List<IPAMontant> IPAListeMontants { get; set; } = new List<IPAMontant>();

        public class Attributs : AttributeItemsType<Attributs>
        {
            /// <summary>
            /// This resolves through the file's alias to the PolicyProductType in the Quanedor
            /// Enums namespace; null means the amount set names no product type.
            /// </summary>
            public PolicyProductType? PolicyProductTypeCode { get; set; }
        }
    }

    public class IPAMontant : AttributeValueItemsType<IPAMontant.Attributs>
    {
        
        public class Attributs : AttributeItemsType<Attributs>
        {
            /// <summary>
            /// Montant, Sequence and MinSommeAssurance are plain ints and IPAEstDefaut a plain
            /// bool, so no field here can mark a value as absent, and nothing here limits
            /// IPAEstDefaut = true to one entry.
            /// </summary>
            public int Montant { get; set; }
            public int Sequence { get; set; }
            public int MinSommeAssurance { get; set; }
            public bool IPAEstDefaut { get; set; }
        }
    }

    public class IPAOffrePreferentielle
    {
        public IPAOffrePreferentielle()
        {
            IPAUnderwritingClassProductList = new List<IPAUnderwritingClassProduct>();
        }

        public List<IPAUnderwritingClassProduct> IPAUnderwritingClassProductList { get; set; }
    }
}
