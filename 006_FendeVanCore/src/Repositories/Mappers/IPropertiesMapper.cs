/*
 * Fills an object in place from an XML element or, for one named property, from a string value or
 * another object.
 */
using FendeVan.Core.Models.ACORD2;
using System.Xml.Linq;

namespace FendeVan.Core.Repositories.Mappers
{
    public interface IPropertiesMapper
    {
        void Populate(XElement xElement, object objectToPopulate);

        void PopulateCurrentObject(XElement xElement, object objectToPopulate);

        void PopulateCurrentObjectWithObject(XElement xElement, object objectToPopulate, object sourceObject);

        /// <summary>
        /// The value arrives as a string, so conversion to the property's type is the
        /// implementation's job.
        /// </summary>
        void PopulateCurrentObjectWithValue(string propertyName, object objectToPopulate, string value);

        void PopulateCurrentObjectWithObject(string propertyName, object objectToPopulate, object sourceObject);
    }
}
