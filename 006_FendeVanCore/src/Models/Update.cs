/*
 * Describes an application update with a three-part version, a tag, a creator, a comment, a
 * creation time, a mandatory flag and its content.
 */
using System;
using Newtonsoft.Json;

namespace FendeVan.Core.Models
{
    public class Update
    {
        public int UpdateId { get; set; }

        public int MajorVersion { get; set; }

        public int MinorVersion { get; set; }

        public int PatchVersion { get; set; }

        public string ApplicationTag { get; set; }

        public string Creator { get; set; }

        public string Comment { get; set; }

        public DateTime CreatedOn { get; set; }

        public bool IsMandatory { get; set; }

        public virtual UpdateContent UpdateContent { get; set; }

        /// <summary>
        /// Joins the three parts with dots, so 2, 10 and 3 give "2.10.3"; the value is built on
        /// each read and has no setter.
        /// </summary>
        public string Version
        {
            get { return String.Join(".", new string[] {MajorVersion.ToString(), MinorVersion.ToString(), PatchVersion.ToString()}); }
        }
    }
}
