using System.Xml.Serialization;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// Represents IO EMailAddress aggregate components
    /// </summary>
    public class EMailAddress
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public EMailAddress()
        {
            // Set in the constructor; callers may replace it with another extension type since the
            // property is object.
            OLifEExtension = new OLifEExtension();
        }

        public string AddrLine { get; set; }

        public object OLifEExtension { get; set; }
    }
}
