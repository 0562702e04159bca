using System.Xml.Serialization;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// Port of Bin Gem, object to bind OLifE/FormInstance
    /// </summary>
    public class FormInstance
    {
        /// <summary>
        /// Nothing is created in a constructor here, so OLifEExtension stays null until set.
        /// </summary>
        public string FormInstanceKey { get; set; }

        public string ProviderFormNumber { get; set; }

        public IOLifEExtension OLifEExtension { get; set; }
    }
}
