/*
 * Holds one insured person's identity, type, sex, smoker flag, age, class, birth date and rating
 * details, and builds a display name from the name parts.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Core.Models.Constants;
using System;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity
{
    public class Assure : IAssure
    {
        public int Id { get; set; }
        public InsuredType TypeAssure { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public string Initiale { get; set; }
        public string Sexe { get; set; }
        public bool EstFumeur { get; set; }
        public int Age { get; set; }
        public int Classe { get; set; }
        public bool IPA_InsuredHasRating { get; set; }
        public int? IPA_PermTableRating { get; set; }
        public decimal? IPA_TempFlatExtra { get; set; }
        public int? IPA_TempFlatExtraDuration { get; set; }
        public bool EstPreneur { get; set; }
        public DateTime? DateNaissance { get; set; }

        /// <summary>
        /// Null name parts become empty and the result is trimmed, with any initial followed by a
        /// period. Example: Prenom "Anne", Initiale "M", Nom null gives "Anne M."; without the
        /// initial it gives "Anne".
        /// </summary>
        public string NomComplet => string.IsNullOrEmpty(Initiale)
            ? $"{Prenom ?? string.Empty} {Nom ?? string.Empty}".Trim()
            : $"{Prenom ?? string.Empty} {Initiale}. {Nom ?? string.Empty}".Trim();


    }
}
