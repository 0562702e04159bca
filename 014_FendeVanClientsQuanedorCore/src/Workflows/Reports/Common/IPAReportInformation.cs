/*
 * Replaces the base ReportOptions with an IPA option list through new, so references typed as the
 * base class still see the base property.
 */
namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Common
{
    using System.Collections.Generic;

    using FendeVan.Core.Workflows.Reports.Common;

    public class IPAReportInformation : ReportInformation
    {
        #region Public Properties

        public new List<IPAReportOptionInformation> ReportOptions { get; set; }

        #endregion Public Properties
    }
}
