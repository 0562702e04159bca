/*
 * One report attachment; GenerateReportHelper appends File to the merged PDF only when FileType is
 * exactly "PDF" and Included is true.
 */
namespace FendeVan.Core.Workflows.Reports.Common
{
    public class AttachedFileInformation
    {
        public int ReportFileId { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public int? FileSize { get; set; }
        public byte[] File { get; set; }
        public bool Included { get; set; }
    }
}
