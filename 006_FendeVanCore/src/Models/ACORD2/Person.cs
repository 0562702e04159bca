/*
 * Data holder for a person's name parts, a coded gender value and an untyped extension slot,
 * nested inside Party.
 */
using FendeVan.Core.Models.Common;
using System.Xml.Serialization;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// Represents IO Person aggregate components
    /// </summary>
    public class Person
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Person()
        {
            Gender = new AttributeValueItem();
            // Name parts stay null until set; only the coded gender and the extension are created
            // here.
            OLifEExtension = new OLifEExtension();
        }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public AttributeValueItem Gender { get; set; }

        public object OLifEExtension { get; set; }
    }
}
