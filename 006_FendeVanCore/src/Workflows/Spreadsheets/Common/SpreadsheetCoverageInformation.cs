/*
 * Coverage settings for a spreadsheet: plan type, coverage amount, the available and chosen cost
 * of insurance types, a cost of insurance change and a reduced paid-up option. Each of the two
 * bools leads a group of string fields that share its prefix and hold unit, age and year.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Spreadsheets.Common
{
    public class SpreadsheetCoverageInformation
    {
        public string PlanType { get; set; }
        public string CoverageAmount { get; set; }
		public IEnumerable<string> CostOfInsuranceTypes { get; set; }
        public string CostOfInsuranceType { get; set; }
        public bool ChangeCostOfInsurance { get; set; }
        public string ChangeCostOfInsuranceType { get; set; }
        public string ChangeCostOfInsuranceUnit { get; set; }
        public string ChangeCostOfInsuranceAge { get; set; }
        public string ChangeCostOfInsuranceYear { get; set; }

        public bool ReducedPaidUp { get; set; }
        public string ReducedPaidUpUnit { get; set; }
        public string ReducedPaidUpUnits { get; set; }
        public string ReducedPaidUpAge { get; set; }
        public string ReducedPaidUpYear { get; set; }
	}
}
