/*
 * Describes one insured: type, gender, age, tobacco use, underwriting class and ratings, owner
 * roles, and the coverages and annuities held on that insured. Its lists start empty, and its
 * rating and owner fields are nullable so an unset value stays null.
 */
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    public class InsuredConfiguration
    {
        public InsuredConfiguration()
        {
            CoveragesList = new List<CoverageConfiguration>();
            AnnuitiesList = new List<AnnuityConfiguration>();
            RoleCodeTypeOptionList = new List<RoleCodeTypeOption>();
        }

        #region permitted for public methods
        public InsuredType InsuredType { get; set; }
        
        public string Gender { get; set; }

        public int? Age { get; set; }

        public bool TobaccoUse { get; set; }

        public UnderwritingClassType? UnderwritingClass { get; set; }        

        public int? PermTableRating { get; set; }

        public decimal?  PermFlatExtra { get; set; }

        public decimal? TempFlatExtra { get; set; }

        public int? TempFlatExtraDuration { get; set; }

        /// <summary>
        /// Separate from the nullable rating fields above; its false default does not change when
        /// those are filled.
        /// </summary>
        public bool InsuredHasRating { get; set; } = false;
        #endregion

        #region messy block of code

        public bool? IsOwner { get; set; }

        public bool? IsJointOwner { get; set; }

        /// <summary>
        /// Same element type as CoverageConfiguration.ChildCoverages, so each entry can carry its
        /// own tree of child coverages.
        /// </summary>
        public List<CoverageConfiguration> CoveragesList { get; set; }

        public List<AnnuityConfiguration> AnnuitiesList { get; set; }

        public List<RoleCodeTypeOption> RoleCodeTypeOptionList { get; set; }

        public Guid? InsuredConfigurationIdentifier { get; set; }
        #endregion

    }
}
