/*
 * Carries one illustration transaction: its three-level type, amount, mode, date range, increase
 * percent and solve type. It also links back to the request that owns it.
 * IllustrationTransactionDcl.BuildFromXml fills the scalar fields and the back link.
 */
using System;
using System.Collections.Generic;

namespace FendeVan.Engine.Library.Dcl
{
    public class BaseIllustrationTransactionDcl
    {
        public string IllustrationTransactionGuid { get; set; }
        public string IllustrationRequestGuid { get; set; }
        public string PrimaryType { get; set; }
        public string SecondaryType { get; set; }
        public string TertiaryType { get; set; }
        /// <summary>
        /// Holds the parsed number as read, with no rounding or scaling.
        /// </summary>
        public Double Amount { get; set; }
        public string TransactionMode { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public Double IncreasePercent { get; set; }
        public string SupplementalSolveType { get; set; }

        public IllustrationRequestDcl IllustrationRequest { get; set; }
        /// <summary>
        /// Not filled by the XML builder, so it stays null there.
        /// </summary>
        public List<IllustrationTransactionFieldDcl> Fields { get; set; }
    }
}
