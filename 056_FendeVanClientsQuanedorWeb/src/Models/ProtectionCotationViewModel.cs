using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;
using SexeAbrg = FendeVan.Clients.Quanedor.Web.Types.UIEnums.SexeAbrg;
using StatutFumeurAbrg = FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class ProtectionCotationViewModel
    {
        /// <summary>
        /// Starts empty rather than null because ListeAssures calls Any() on it.
        /// </summary>
        public IEnumerable<string> ListeNomPrenomEnfants { get; set; } = Enumerable.Empty<string>();

        public ProtectionCotationViewModel()
        {
            // Starts empty so that string.Join in ListeAssures has something to work on when no
            // insured is set.
            ListeNomPrenomAssures = new List<string>();
        }

        public int? IndexProtection { get; set; }

        /// <summary>
        /// ProtectionId, correspond à objoassure.objoassureid
        /// </summary>
        public int ProtectionId { get; set; }

        public PolicyProductType? FamilleSelectionnee { get; set; }

        public string ProduitSelectionne { get; set; }

        /// <summary>
        /// CoverageProductCode actuel. C'est le ProductCode de l'objet objoassure correspondant à ProtectionId
        /// </summary>
        public CoverageProductCode ProductCode { get; set; }

        /// <summary>
        /// Le type correspond au type de litgion (les deux premiers premiers digits du productcode)
        /// </summary>
        public CoverageLivesType ProtectionSelectionnee { get; set; }

        /// <summary>
        /// Special rating values. All are nullable, so "no adjustment" is kept apart from zero.
        /// </summary>
        [UIHint(DisplayType.Decimal)]
        [Display(Name = "cotation_speciale_prime", ResourceType = typeof(Labels))]
      
        public decimal? PourcentageAjustementPrime { get; set; }

        [UIHint(DisplayType.Int32)]
        [Display(Name = "cotation_speciale_duree", ResourceType = typeof(Labels))]
        public int? DureeAjustementPrime { get; set; }

        [UIHint(DisplayType.Decimal)]
        [Display(Name = "cotation_speciale_commission", ResourceType = typeof(Labels))]
        public decimal? PourcentageAjustementCommission { get; set; }

        public bool? EstCotationSpeciale { get; set; }

        public IEnumerable<string> ListeNomPrenomAssures { get; set; }

        public string Montant { get; set; }

        /// <summary>
        /// Date de tarif pour la prime
        /// </summary>
        [Display(Name = "cotation_speciale_date_tarif", ResourceType = typeof(Labels))]
        [DataType(System.ComponentModel.DataAnnotations.DataType.Date)]
        [UIHint(DisplayType.DateTime)]
        [DisplayFormat(DataFormatString = "{0:dd-MM-yyyy}", ApplyFormatInEditMode = true)]
        public DateTime? DateTarification { get; set; }

        /// <summary>
        /// Valeur(s) équivalente(s) pour l'age
        /// </summary>
        [UIHint(DisplayType.Int32)]
        [Display(Name = "protection_age", ResourceType = typeof(Labels))]
        public int? AgeEquivalent { get; set; }

        /// <summary>
        /// Valeur(s) équivalente(s) pour le sexe
        /// </summary>
        [Display(Name = "protection_sexe", ResourceType = typeof(Labels))]
        public SexeAbrg? SexeEquivalent { get; set; }

        /// <summary>
        /// Valeur(s) équivalente(s) pour le statut fumeur
        /// </summary>
        [Display(Name = "protection_statut", ResourceType = typeof(Labels))]
        public StatutFumeurAbrg? StatutEquivalent { get; set; }

        /// <summary>
        /// VRAI si la proposition est de type CCP
        /// </summary>
        public bool EstCPP { get; set; }

        /// <summary>
        /// Looks up the resource key "type.assure." plus the numeric enum value. An undefined key
        /// returns null.
        /// </summary>
        public string TypeAssure{
            get
            {
                return Labels.ResourceManager.GetString("type.assure." + (int)TypePremierAssure);
            }
        }

        /// <summary>
        /// Empty when there is no supplementary product code. Otherwise the label is looked up by
        /// the enum's numeric value.
        /// </summary>
        public string RegimeAvenant
        {
            get
            {
                return this.CodeProduitSupplementaire != null ? Labels.ResourceManager.GetString("regimeavenant." + (int)this.CodeProduitSupplementaire) : string.Empty;
            }
        }

        /// <summary>
        /// Builds the display name for the summary, depending on TypeProtection and Plateforme. It
        /// throws NotSupportedException for any coverage type not handled below.
        /// </summary>
        public string NomProduit
        {
            get
            {
                // With EstCPP true, option labels use the ".cpp" variant. For example, option
                // 1037418200 becomes "option.1037418200.cpp.abrg".
                var postfix = EstCPP ? ".cpp" : string.Empty;
                const string labelPrefix = "option.{0}{1}.abrg";

                // Produit principal
                if (TypeProtection == CoverageType.Coverage)
                {
                    // ProductCodeProtectionsEnfant must not be null on this path, because
                    // Intersect throws on a null source.
                    var res = Labels.ResourceManager.GetString("produit." + ProduitSelectionne + ".abrg");

                    // Si exclues, on les inclut dans le nom du produit
                    var nomsOptions =
                        string.Join(", ",
                        ProductCodeProtectionsEnfant.Intersect(_optionsAInclureDansNom)
                            .Select(x => Labels.ResourceManager.GetString(string.Format(labelPrefix, x, postfix))));

                    // On this platform the plan label from CodeRegime is appended. An unknown code
                    // gives an empty suffix, so the name ends with a dangling dash.
                    if (Plateforme == "1037400005")
                    {
                        res = string.Format("{0} — {1}", res, Regime); ;
                    }

                    // The "with" wording is added only when at least one included option matched.
                    return string.Format("{0}{1}", res,
                        string.IsNullOrEmpty(nomsOptions) ? string.Empty : string.Format(" {0} {1}", Labels.cotation_speciale_avec, nomsOptions));

                }

                //Avenant
                if (TypeProtection == CoverageType.Option)
                {
                    // PAE
                    if (Plateforme == "1037400004" ||
                        Plateforme == "1037400005")
                    {

                        // On these two platforms riders use "avenant." keys instead of the
                        // "option." keys used elsewhere.
                        var res = Labels.ResourceManager.GetString("avenant." + (int)ProductCode + ".abrg");

                        // This rider is named together with its parent product, which is looked up
                        // through ProduitSelectionneParent.
                        if ((int)ProductCode == 1037448651)
                        {
                            var parentProduitLabel =
                                Labels.ResourceManager.GetString("produit." + ProduitSelectionneParent + ".abrg");
                            return string.Format("{0} {1} {2}", res, Labels.cotation_speciale_sur, parentProduitLabel);
                        }
                        return res;
                    }

                    // autres plateformes
                    return (Labels.ResourceManager.GetString(string.Format(labelPrefix, (int)ProductCode, postfix)));

                }

                //Garanties
                if (TypeProtection == CoverageType.CovOption || TypeProtection == CoverageType.ChildCovOption)
                {
                    // PAE
                    if (Plateforme == "1037400004" ||
                        Plateforme == "1037400005")
                    {
                        // Waiver and cyclist coverages share the rider labels on these platforms,
                        // and use "garantie." keys everywhere else.
                        return Labels.ResourceManager.GetString("avenant." + (int)this.ProductCode + ".abrg");
                    }

                    // autres plateformes
                    return Labels.ResourceManager.GetString("garantie." + (int)this.ProductCode + ".abrg");

                }

                //AP Survenance seulement (sinon est catch par if precedent)
                if (TypeProtection == CoverageType.SousOption)
                {
                    // The parent label uses ProductCodeProtectionsParent. When that is null, the
                    // key becomes "avenant..abrg" and the lookup most likely finds nothing.
                    var res = Labels.ResourceManager.GetString("avenant." + (int)this.ProductCode + ".abrg");
                    var parentProduitLabel = Labels.ResourceManager.GetString("avenant." + (int?)this.ProductCodeProtectionsParent + ".abrg");

                    return string.Format("{0} {1} {2}", res, Labels.cotation_speciale_sur, parentProduitLabel);
                }

                // Reached for any coverage type the branches above do not handle.
                throw new NotSupportedException();
            }
        }

        public string CodeRegime { get; set; }

        /// <summary>
        /// Only the codes "B" and "E" have labels. Null or any other code gives an empty string.
        /// </summary>
        private string Regime
        {
            get
            {
                switch (CodeRegime)
                {
                    case "B": return Labels.regimeprotection_b;
                    case "E": return Labels.regimeprotection_e;
                    default: return string.Empty;
                }
            }
        }

        public string NomTypeProduit
        {
            get
            {
                // The label key is built from the numeric value of ProtectionSelectionnee.
                return Labels.ResourceManager.GetString("type.protection." + (int)ProtectionSelectionnee + ".abrg");
            }
        }

        /// <summary>
        /// Joins the insured names, then puts the children in parentheses. For example, "A, B (C,
        /// D)". When there are no children, nothing is added.
        /// </summary>
        public string ListeAssures
        {
            get
            {
                return string.Format("{0}{1}",
                    string.Join(", ", ListeNomPrenomAssures),
                    ListeNomPrenomEnfants.Any() ? string.Format(" ({0})", string.Join(", ", ListeNomPrenomEnfants)) : string.Empty
                    );
            }
        }

        /// <summary>
        /// KeyValue<PlanDeDesign.ShortName, PlanDeDesign.Nom> ajoutés dans la view à travers ajax
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> ListeShortNames { get; set; }

        /// <summary>
        /// The choices come from ListeShortNames, which is filled through ajax.
        /// </summary>
        [UIHint(DisplayType.ListeDeroulanteKeyValue)]
        [Display(Name = "cotation_speciale_code_plan", ResourceType = typeof(Labels))]
        public string CodeDePlan { get; set; }

        /// <summary>
        /// The type of protection selected (Servant à la sélection du type de second assuré)
        /// </summary>
        public CoverageType TypeProtection { get; set; }

        /// <summary>
        /// ProtectionIds enfant (Ex: un produit avec cinq options, si on aient sur le produit, la liste ici
        /// contiendra les productids des cinq objoassures de chacune des options)
        /// </summary>
        public IEnumerable<CoverageProductCode> ProductCodeProtectionsEnfant { get; set; }

        /// <summary>
        /// Matricule de la plateforme sélectionner (ex: 1037400001)
        /// </summary>
        public string Plateforme { get; set; }

        /// <summary>
        /// ProtectionId du parent
        /// </summary>
        public CoverageProductCode? ProductCodeProtectionsParent { get; set; }

        /// <summary>
        /// L'avenant travaille sur le produit, pour enlever la sélection du produit, je voudrais avoir son type
        /// </summary>
        public string ProduitSelectionneParent { get; set; }

        /// <summary>
        /// Used only by TypeAssure to build its label key.
        /// </summary>
        public InsuredType TypePremierAssure { get; set; }

        public CoverageProductCode? CodeProduitSupplementaire { get; set; }

        /// <summary>
        /// Liste des options qui doivent être incluses dans le nom du produit principal lors de l'affichage du sommaire.
        /// </summary>
        private static readonly HashSet<CoverageProductCode> _optionsAInclureDansNom = new HashSet<CoverageProductCode>()
        {
            (CoverageProductCode)1037418200, // 1-2% augmentation annuelle Assurance temporaire 10 ans
            (CoverageProductCode)1037418400, // 1-3% augmentation annuelle Assurance temporaire 10 ans
            (CoverageProductCode)1037418500, // 1-4% augmentation annuelle Assurance temporaire 10 ans

        };



    }
}
