/*
 * Describes each insured person on a policy and the join records around them. InsuredAnnuity links
 * an insured to an annuity, and InsuredRelation links a parent insured to a child insured with a
 * relation type. Insured carries underwriting data such as class, tobacco use, table rating and
 * permanent and temporary flat extras, and every one of its scalar properties is marked with a
 * DataMap name. Its constructor starts all five of its collections as empty lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using FendeVan.Core.Infrastructure.AttributeMapping;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// ORM class for the Insureds entity
    /// </summary>
    public class Insured
    {
        public Insured()
        {
            InsuredCoverages = new List<InsuredCoverage>();
            InsuredAnnuities = new List<InsuredAnnuity>();
            InsuredParentRelations = new List<InsuredRelation>();
            InsuredChildRelations = new List<InsuredRelation>();
            InsuredRoleCodeTypes = new List<InsuredRoleCodeType>();
        }

        /// <summary>
        /// Insured table id
        /// </summary>
        [DataMap("Identifier")]
        public int InsuredId { get; set; }

        /// <summary>
        /// PolicyId and ParticipantId both carry Required and tie the insured to one policy and one
        /// participant, matching the Policy and Participant references at the end of the class.
        /// </summary>
        [DataMap("PolicyId")]
        [Required]
        public int PolicyId { get; set; }

        [DataMap("ParticipantId")]
        [Required]
        public int ParticipantId { get; set; }

        /// <summary>
        /// Enum-typed values such as UwClass pass "int" as a second DataMap argument, unlike the
        /// plain bool and number fields.
        /// </summary>
        [DataMap("UwClass", "int")]
        public UnderwritingClassType? UwClass { get; set; }
        
        [DataMap("TobaccoUse")]
        public bool TobaccoUse { get; set; }

        [DataMap("InsuredHasRating")]
        public bool InsuredHasRating { get; set; }

        /// <summary>
        /// PermTableRating and the flat extra amounts are nullable, so an insured without them
        /// keeps null here; InsuredHasRating is a separate non-nullable flag.
        /// </summary>
        [DataMap("PermTableRating")]
        public int? PermTableRating { get; set; }

        [DataMap("PermFlatExtra")]
        public decimal? PermFlatExtra { get; set; }

        [DataMap("TempFlatExtra")]
        public decimal? TempFlatExtra { get; set; }

        /// <summary>
        /// TempFlatExtraDuration holds only a number. The DataMap on TempFlatExtraDurationUnitType,
        /// the next property, is the only one in this class with a third argument, true.
        /// </summary>
        [DataMap("TempFlatExtraDuration")]
        public int? TempFlatExtraDuration { get; set; }

        [DataMap("TempFlatExtraDurationUnitType", "int", true)]
        public DurationUnitType? TempFlatExtraDurationUnitType { get; set; }

        [DataMap("InsuredType", "int")]
        public InsuredType InsuredType { get; set; }

        /// <summary>
        /// IsOwner, IsJointOwner and BasedOnSpouseAge are nullable bools, so null is a third state
        /// distinct from false.
        /// </summary>
        [DataMap("IsOwner")]
        public bool? IsOwner { get; set; }

        [DataMap("IsJointOwner")]
        public bool? IsJointOwner { get; set; }

        [DataMap("BasedOnSpouseAge")]
        public bool? BasedOnSpouseAge { get; set; }

        /// <summary>
        /// MappingIdentifier is mapped under the DataMap name InsuredMappingId rather than its own
        /// property name.
        /// </summary>
        [DataMap("InsuredMappingId")]
        public Guid? MappingIdentifier { get; set; }

        //Navigation properties
        public virtual ICollection<InsuredCoverage> InsuredCoverages { get; set; }

        public virtual ICollection<InsuredAnnuity> InsuredAnnuities { get; set; }

        /// <summary>
        /// These are two separate collections of the same InsuredRelation type. Because
        /// InsuredRelation holds both a parent and a child Insured reference, one insured can
        /// appear on either side.
        /// </summary>
        public virtual ICollection<InsuredRelation> InsuredParentRelations { get; set; }

        public virtual ICollection<InsuredRelation> InsuredChildRelations { get; set; }

        public virtual ICollection<InsuredRoleCodeType> InsuredRoleCodeTypes { get; set; }

        public virtual Policy Policy { get; set; }

        public virtual Participant Participant { get; set; }
    }

    /// <summary>
    /// Join record between an insured and an annuity, made only of the InsuredId and AnnuityId
    /// pair, with no id of its own.
    /// </summary>
    public class InsuredAnnuity
    {
        public int InsuredId { get; set; }
        public int AnnuityId { get; set; }

        #region Navigation properties

        public virtual Insured Insured { get; set; }
        public virtual Annuity Annuity { get; set; }
        #endregion
    }

    /// <summary>
    /// Directed link from a parent insured to a child insured, typed by an InsuredType value. It
    /// holds only the two insured ids and has no id of its own.
    /// </summary>
    public class InsuredRelation
    {
        public int ParentInsuredId { get; set; }
        public InsuredType InsuredRelationType { get; set; }
        public int ChildInsuredId { get; set; }

        #region Navigation properties

        public virtual Insured ParentInsured { get; set; }
        public virtual Insured ChildInsured { get; set; }
        #endregion
    }
}
