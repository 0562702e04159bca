using System;
using System.Collections.Generic;
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Coverage Product Configuration.
    /// </summary>
    public class CoverageProductConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CoverageProductConfiguration"/> class.
        /// </summary>
        public CoverageProductConfiguration()
        {
            // Every list starts empty rather than null, so the coverage configuration can be
            // enumerated even when the source defines no options.
            SolveCoverageOptionList = new List<SolveCoverageOption>();
            ChangeCOISectionList = new List<ChangeCOISection>();
            // PremiumOption and PremiumOptionDefault are separate instances, so changing one does
            // not change the other.
            PremiumOption = new AttributeValueItem();
            // The premium option list is typed as AttributeValueItem, so it accepts plain items as
            // well as PremiumOption instances.
            PremiumOptionList = new List<AttributeValueItem>();
            PremiumOptionDefault = new AttributeValueItem();
            BenefitPeriodOptionList = new List<BenefitPeriodOption>();
            // COIRateBase and the obsolete identifier stay null until set. The identifier is still
            // readable and writable; the Obsolete attribute only warns at compile time.
            BenefitModeOptionList = new List<BenefitModeOption>();
        }

        /// <summary>
        /// Gets or sets COI Rate Base.
        /// </summary>
        public string COIRateBase { get; set; }

        /// <summary>
        /// Gets or sets the list of Solve Coverage Options.
        /// </summary>
        public List<SolveCoverageOption> SolveCoverageOptionList { get; set; }

        /// <summary>
        /// Gets or sets the list of Change COI Sections, the list of products this coverage change into.
        /// </summary>
        public List<ChangeCOISection> ChangeCOISectionList { get; set; }

        /// <summary>
        /// Gets or sets the list of Premium Options.
        /// </summary>
        public List<AttributeValueItem> PremiumOptionList { get; set; }

        /// <summary>
        /// Gets or sets the Default Premium Option.
        /// </summary>
        public AttributeValueItem PremiumOptionDefault { get; set; }

        /// <summary>
        /// Gets or sets the Premium Option.
        /// </summary>
        public AttributeValueItem PremiumOption { get; set; }

        /// <summary>
        /// Gets or sets the list of Benefit Period Options.
        /// </summary>
        public List<BenefitPeriodOption> BenefitPeriodOptionList { get; set; }

        /// <summary>
        /// Gets or sets the list of Benefit Mode Options.
        /// </summary>
        public List<BenefitModeOption> BenefitModeOptionList { get; set; }


        /// <summary>
        /// Deprecated. No longer using guid to identify coverage. Use (planname, covoption1, covoption2, covoption3)
        /// Gets or sets the guid, pointing to an entry in CoverageConfiguration table.
        /// </summary>
        [Obsolete("CoverageConfigurationIdentifier is deprecated. No longer using guid to identify coverage. Use (planname, covoption1, covoption2, covoption3) instead.", false)]
        public Guid? CoverageConfigurationIdentifier { get; set; }
    }
}
