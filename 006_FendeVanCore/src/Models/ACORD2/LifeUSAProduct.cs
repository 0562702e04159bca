/*
 * Data holder for a life product that groups a nested DefLifeInsMethodCC, a MECIssueTypeCode enum
 * and a list of IRSPremCalcMethod entries beside its own extension.
 */
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// OLifE aggregated component
    /// </summary>
    public class LifeUSAProduct
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LifeUSAProduct()
        {
            OLifEExtension = new OLifEExtension();
            DefLifeInsMethodCC = new DefLifeInsMethodCC();
            // Starts empty; each IRSPremCalcMethod added brings its own separate extension
            // instance.
            IRSPremCalcMethodList = new List<IRSPremCalcMethod>();
        }

        public IOLifEExtension OLifEExtension {get;set;}

        public DefLifeInsMethodCC DefLifeInsMethodCC { get; set; }

        public MECIssueTypeCode MECIssueType { get; set; }

        public List<IRSPremCalcMethod> IRSPremCalcMethodList { get; set; }
    }
}
