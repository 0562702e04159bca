/*
 * Plain data holder for one protection as a whole: its classification, amounts and periods, the
 * insured parties and several yes/no flags. It holds no logic, and each member is an auto-property
 * left at its type's default until a caller sets it.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity
{
    public class Protection
    {
        public int Id { get; set; }
        /// <summary>
        /// The alias above makes this the Quanedor PolicyProductType, not the same-named enum from
        /// the other imported namespace.
        /// </summary>
        public PolicyProductType CategorieId { get; set; }
        public string Categorie { get; set; }
        public string CodeProtection { get; set; }
        public CoverageLivesType TypeProtection { get; set; }
        public decimal Montant { get; set; }
        public int? Duree { get; set; }
        public bool OffrePreferentielle { get; set; }
        public IEnumerable<IAssure> Assures { get; set; }
        public CoverageType NiveauProtection { get; set; }
        public bool EstTransformation { get; set; }
        public bool EstStandAlone { get; set; }
        public CoverageProductCode ProductCode { get; set; }
        /// <summary>
        /// Nullable, unlike ProductCode, so a protection can carry no supplementary product code.
        /// </summary>
        public CoverageProductCode? CodeProduitSupplementaire { get; set; }
        public string PeriodeIndemnisation { get; set; }
        public string PeriodeAttente { get; set; }
        public int? PrestationGroupeProduit { get; set; }
    }
}
