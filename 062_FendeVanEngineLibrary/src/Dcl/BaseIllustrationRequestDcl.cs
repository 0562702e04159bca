/*
 * Carries the data of one illustration request: its identifiers, date range and stop option, plus
 * links to the owning policy and to its bases, transactions and reports.
 * IllustrationRequestDcl.BuildFromXml fills the fields; StopOptionYears and IllustrationBases are
 * not set there.
 */
using System;
using System.Collections.Generic;

namespace FendeVan.Engine.Library.Dcl
{
    public class BaseIllustrationRequestDcl
    {
        public string IllustrationRequestGuid { get; set; }
        public string PolicyGuid { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string StopOption { get; set; }
        public int StopOptionYears { get; set; }

        public PolicyDcl Policy { get; set; }
        /// <summary>
        /// Left null by the XML builder, so readers must check for null before iterating.
        /// </summary>
        public List<IllustrationBasisDcl> IllustrationBases { get; set; }
        public List<IllustrationTransactionDcl> IllustrationTransactions { get; set; }
        public List<IllustrationReportDcl> IllustrationReports { get; set; }
    }
}
