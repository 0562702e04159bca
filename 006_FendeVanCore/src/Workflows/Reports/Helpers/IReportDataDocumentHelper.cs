using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Core.Workflows.Reports.Common;

namespace FendeVan.Core.Workflows.Reports.Helpers
{
    /// <summary>
    /// Defines methods to manage ReportDataDocument
    /// </summary>
    public interface IReportDataDocumentHelper
    {
        /// <summary>
        /// Generates xml format of ReportDataDocument.
        /// </summary> 
        Task<XDocument> GenerateReportDataDocument(int policyId,
            ReportInformation reportInformation, bool adjusted);
    }
}
