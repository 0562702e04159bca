/*
 * Maps children of an extension element onto an extension object. A child matching a declared
 * property is set like any other property. Any other child is stored as an AttributeValueItem
 * through the object's indexer, keyed by its local name.
 */
using System.Xml.Linq;
using FendeVan.Core.Models.Common;
using Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Repositories.Mappers
{
    [Bind]
    public class OLifEExtensionMapper : IOLifEExtensionMapper
    {
        private readonly IPropertiesMapper _propertiesMapper;

        /// <inheritdoc />
        public OLifEExtensionMapper()
        {
        }

        /// <inheritdoc />
        public OLifEExtensionMapper(IPropertiesMapper propertiesMapper)
        {
            _propertiesMapper = propertiesMapper;
        }

        public void Populate(XElement xElement, object objectToPopulate)
        {
            // Checking for a declared property first keeps typed extension members out of the
            // indexer.
            var property = objectToPopulate.GetType().GetProperty(xElement.Name.LocalName);
            if (property != null)
            {
                _propertiesMapper.Populate(xElement, objectToPopulate);
                return;
            }

            // The item receives the child's attributes, or its text through its Value property
            // when there are no attributes.
            var OLifEExtensionAttribute = new AttributeValueItem();
            _propertiesMapper.PopulateCurrentObject(xElement, OLifEExtensionAttribute);
            ((dynamic)objectToPopulate)[xElement.Name.LocalName] = OLifEExtensionAttribute;
        }

        /// <summary>
        /// Stores a ready object through the indexer under the element's name.
        /// PopulatePropertyWithObject instead sets a declared property.
        /// </summary>
        public void PopulateWithObject(XElement xElement, object objectToPopulate, object sourceObject)
        {
            ((dynamic)objectToPopulate)[xElement.Name.LocalName] = sourceObject;
        }

        public void PopulatePropertyWithObject(XElement xElement, object objectToPopulate, object sourceObject)
        {
            _propertiesMapper.PopulateCurrentObjectWithObject(xElement, objectToPopulate, sourceObject);
        }
    }
}
