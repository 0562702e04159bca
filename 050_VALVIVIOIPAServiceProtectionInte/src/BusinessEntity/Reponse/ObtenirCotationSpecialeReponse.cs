/*
 * Flat result describing one protection under special quotation, from the selected family, product
 * and coverage through premium and commission adjustments, equivalent age, sex and status, insured
 * and child names, to parent links. Nullable members let a value be absent rather than defaulted,
 * and the two name lists start as empty sequences rather than null.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
using Gender = FendeVan.Clients.Quanedor.Core.Types.Enums.Gender;  // both enums are imported; the one 014's Transcodeur.ConvertirGenre gives

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class ObtenirCotationSpecialeReponse
    {
        public int? IndexProtection { get; set; }

        public int ProtectionId { get; set; }

        /// <summary>
        /// Null when no family is selected; the alias makes it the Quanedor enum.
        /// </summary>
        public PolicyProductType? FamilleSelectionnee { get; set; }

        public CoverageProductCode ProduitSelectionne { get; set; }

        public CoverageLivesType ProtectionSelectionnee { get; set; }

        public CoverageType TypeProtection { get; set; }

        public decimal? PourcentageAjustementPrime { get; set; }

        public int? DureeAjustementPrime { get; set; }

        public decimal? PourcentageAjustementCommission { get; set; }

        public bool? EstCotationSpeciale { get; set; }

        public decimal Montant { get; set; }

        public DateTime? DateTarification { get; set; }

        /// <summary>
        /// The alias above pins this to the Quanedor Gender enum, not the other imported one.
        /// </summary>
        public Gender? SexeEquivalent { get; set; }

        public int? AgeEquivalent { get; set; }

        public bool? StatutEquivalent { get; set; }

        public CoverageProductCode ProductCode { get; set; }

        public string Shortname { get; set; }

        public IEnumerable<CoverageProductCode> ProductCodeProtectionsEnfant { get; set; }

        /// <summary>
        /// Defaults to an empty sequence, so enumerating it needs no null check when nobody set it.
        /// </summary>
        public IEnumerable<string> ListeNomPrenomAssures { get; set; } = Enumerable.Empty<string>();

        public IEnumerable<string> ListeNomPrenomEnfants { get; set; } = Enumerable.Empty<string>();

        public bool EstCPP { get; set; }

        public int? ProtectionParentId { get; set; }

        public InsuredType TypePremierAssure { get; set; }

        public CoverageProductCode? CodeProduitSupplementaire { get; set; }
    }
}
