using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using FendeVan.Core.Infrastructure.AttributeMapping;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Interfaces;
using FendeVan.Core.Models;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// Proposed Product Class
    /// </summary>
    public class Policy : BaseEntity
    {
        /// <summary>
        /// Every collection starts empty so a new policy can be built up before it is saved.
        /// </summary>
        public Policy()
        {
            Insureds = new List<Insured>();
            Coverages = new List<Coverage>();
            Annuities = new List<Annuity>();
            Transactions = new List<Transaction>();
            BinaryDocumentDefs = new List<BinaryDocumentDef>();
            // A LinkedList rather than a List. Code must use it through ICollection and not index
            // it.
            XmlDocumentDefs = new LinkedList<XmlDocumentDef>();
            Reports = new List<Report>();
            Graphs = new List<Graph>();
            Metadata = new List<PolicyMetadata>();
            Rates = new List<Rate>();
        }

        /// <summary>
        /// Policy Table Id
        /// </summary>
        /// <value>The policy identifier.</value>
        [DataMap("Identifier")]
        public int PolicyId { get; set; }

        /// <summary>
        /// Portolio Id
        /// </summary>
        /// <value>The portolio identifier.</value>
        [DataMap("PortfolioId")]
        [Required]
        public int PortfolioId { get; set; }

        /// <summary>
        /// Product Code selected for the Policy
        /// </summary>
        /// <value>The proposed product identifier.</value>
        [DataMap("ProposedProductIdentifier")]
        [Required]
        public string PolicyProductCode { get; set; }

        /// <summary>
        /// The Proposed Product Type
        /// </summary>
        /// <value>The type of the proposed product.</value>
        [DataMap("ProposedProductType", "int", true)]
        [Required]
        public PolicyProductType PolicyProductType { get; set; }

        /// <summary>
        /// The Proposed Product Group Code
        /// </summary>
        /// <value>The type of the proposed product.</value>
        [DataMap("ProposedProductGroupCode", "int", true)]
        [Required]
        public PolicyProductGroupCode PolicyProductGroupCode { get; set; }

        /// <summary>
        /// Determines whether [calc results are up to date].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [calc results are up to date]; otherwise, <c>false</c>.
        /// </value>
        [DataMap("CalcResultsUpToDate")]
        public bool CalcResultsAreUpToDate { get; set; }

        [DataMap("PolicyNumber")]
        public string PolicyNumber { get; set; }

        /// <summary>
        /// A raw int here. Coverage.BenefitMode uses the PaymentMode enum instead.
        /// </summary>
        [DataMap("PaymentMode")]
        public int PaymentMode { get; set; }

        [DataMap("PaymentMethod")]
        public int? PaymentMethod { get; set; }

        /// <summary>
        /// A null value skips the range check, and negative values are rejected.
        /// </summary>
        [DataMap("PremiumDiscount")]
        [Range(0, 9999.00)]
        //If PremiumDiscount is set to zero, then consider it as if it's not set at all, because we need 0 in InitialPrem to be persisted
        public decimal? PremiumDiscount { get; set; }

        /// <summary>
        /// Denotes whether the discount is to be shown in EApp and reports.
        /// </summary>
        /// <value>The is discount approval required.</value>
        [DataMap("IsPremiumDiscountApproved")]
        public bool IsPremiumDiscountApproved { get; set; }

        /// <summary>
        /// Gets or sets the death benefit option.
        /// </summary>
        /// <value>The death benefit option.</value>
        [DataMap("DeathBenefitOption", "int", true)]
        public DeathBenefitOption? DeathBenefitOption { get; set; }

        /// <summary>
        /// Gets or sets the marginal tax rate.
        /// </summary>
        /// <value>The marginal tax rate.</value>
        [DataMap("MarginalTaxRate")]
        public decimal? MarginalTaxRate { get; set; }

        /// <summary>
        /// Gets or sets the tax strategy.
        /// </summary>
        /// <value>The tax strategy.</value>
        [DataMap("TaxStrategy", "int")]
        public TaxStrategy? TaxStrategy { get; set; }

        [DataMap("QuickCompareEnabled")]
        public bool QuickCompareEnabled { get; set; }

        /// <summary>
        /// Read together with PolicyFeeAmount below.
        /// </summary>
        [DataMap("OverridePolicyFee")]
        public bool OverridePolicyFee { get; set; }

        /// <summary>
        /// Not nullable, so it holds 0 when never set.
        /// </summary>
        [DataMap("PolicyFeeAmount")]
        public decimal PolicyFeeAmount { get; set; }

        [DataMap("PrimaryDividendScale", "int", true)]
        public DividendScale? PrimaryDividendScale { get; set; }

        /// <summary>
        /// Current name of the ProposedProduct
        /// </summary>
        /// <value>The name of the policy.</value>
        [DataMap("Name")]
        public string Name { get; set; }

        /// <summary>
        /// The property name differs from its mapped name, IssueState.
        /// </summary>
        [DataMap("IssueState")]
        public string IssueStateCode { get; set; }

        [DataMap("AllowBackDating")]
        public bool AllowBackDating { get; set; }

        [DataMap("EffectiveDate", "int")]
        public DateTime? EffectiveDate { get; set; }

        //Navigation properties

        /// <summary>
        /// Calculation Transactions
        /// </summary>
        /// <value>The transactions.</value>
        public virtual ICollection<Transaction> Transactions { get; set; }
        public virtual ICollection<CaseTransaction> CaseTransactions { get; set; }

        /// <summary>
        /// Stores rate insureds for the Policy
        /// </summary>
        /// <value>The insureds.</value>
        public virtual ICollection<Insured> Insureds { get; set; }

        /// <summary>
        /// Stores rate coverages for the Policy
        /// </summary>
        /// <value>The coverages.</value>
        public virtual ICollection<Coverage> Coverages { get; set; }

        /// <summary>
        /// Stores annuities for the Policy
        /// </summary>
        /// <value>The annuities.</value>
        public virtual ICollection<Annuity> Annuities { get; set; }

        /// <summary>
        /// Stores the binary document def binding information corresponding to the Policy
        /// This can be a pdf, xps, xls etc. and the actual file(binary blob) may be stored in binarydocs Table or even filesystem.
        /// </summary>
        /// <value>The binary document defs.</value>
        public virtual ICollection<BinaryDocumentDef> BinaryDocumentDefs { get; set; }

        /// <summary>
        /// Stores the xml document def binding information corresponding to the policy
        /// This can be a generic xml, or an AAPII or a BPASS or a BPSEE and the actual file(binray blob say) is stored in xmldocs table or even filesystem.
        /// Also stores interface type( computer or human/agent) and interface mode(script, network, vo etc)
        /// </summary>
        /// <value>The XML document defs.</value>
        public virtual ICollection<XmlDocumentDef> XmlDocumentDefs { get; set; }

        /// <summary>
        /// Report.PolicyId is nullable, so not every report is reached from a policy.
        /// </summary>
        public virtual ICollection<Report> Reports { get; set; }

        public virtual ICollection<Graph> Graphs { get; set; }

        /// <summary>
        /// Del 7453
        /// Current provider invokes migration tool on database opening, we must specify default value here.
        /// In this case, migrator will add this columns with null instead of all-data-deletion.
        /// </summary>
        public virtual List<PolicyMetadata> Metadata { get; set; }

        /// <summary>
        /// Keep track of policy rates to avoid reloading them every time we do a calculation. 
        /// </summary>
        public virtual ICollection<Rate> Rates { get; set; }

        /// <summary>
        /// Set through the required PortfolioId, so a policy belongs to exactly one portfolio.
        /// </summary>
        public virtual Portfolio Portfolio { get; set; }

        /// <summary>
        /// Del 11834
        /// Insureds counter for client-server synchronization- will be managed by triggers
        /// </summary>
        [Obsolete("InsuredsCounter is deprecated, please use InsuredsCounter metadata instead.")]
        public int InsuredsCounter { get; set; }

        /// <summary>
        /// Del 11860
        /// Coverages counter for client-server synchronization- will be managed by triggers
        /// </summary>
        [Obsolete("CoveragesCounter is deprecated, please use CoveragesCounter metadata instead.")]
        public int? CoveragesCounter { get; set; }

        /// <summary>
        /// Counter for annuity modification tracking for synchronization, will be managed by triggers
        /// </summary>
        public int? AnnuitiesCounter { get; set; }
    }
}
