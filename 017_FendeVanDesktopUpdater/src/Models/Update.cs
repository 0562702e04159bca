/*
 * Update record: version numbers, application tag, author data, mandatory flag and content.
 * Version joins the three numbers with dots, e.g. 2, 0 and 13 give "2.0.13".
 */
using System;

namespace FendeVan.Desktop.Updater.Models
{
    public class Update
    {
        public int UpdateId { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int PatchVersion { get; set; }

        public string Version => String.Join(".", MajorVersion.ToString(), MinorVersion.ToString(), PatchVersion.ToString());

        public string ApplicationTag { get; set; }
        public string Creator { get; set; }
        public string Comment { get; set; }
        public DateTime CreatedOn { get; set; }
        public bool IsMandatory { get; set; }

        public virtual UpdateContent UpdateContent { get; set; }
    }
}
