/*
 * Holds one file attached to a report, with its name, type, optional size, an Included flag and
 * the raw bytes, tied to its report by ReportId.
 */
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Core.Models
{
    public class ReportFile
    {
        public int ReportFileId { get; set; }
        public int ReportId { get; set; }
        public bool Included { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public int? FileSize { get; set; }

        [DataType(DataType.Upload)]        
        public byte[] File { get; set; }

        //Navigation properties
        public virtual Report Report { get; set; }
    }
}
