using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// Join row linking an insured to an annuity; many-to-many.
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
    /// Links two insureds as parent and child; InsuredRelationType gives the kind of link.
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
