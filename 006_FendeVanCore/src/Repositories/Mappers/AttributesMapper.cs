/*
 * Copies an element's attributes into the target's Attributes indexer by local name. It sets Value
 * to the element text only for a leaf with non-empty text, otherwise null.
 */
using System.Xml.Linq;
using Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Repositories.Mappers
{
    [Bind]
    public class AttributesMapper : IAttributesMapper
	{
		public void Populate(XElement xElement, object objectToPopulate)
		{
			// Late binding through dynamic: a target without Attributes or Value members fails at
			// run time.
			var attributes = ((dynamic)objectToPopulate).Attributes;
		    if (attributes != null)
		        foreach (var attribute in xElement.Attributes())
		            attributes[attribute.Name.LocalName] = attribute.Value;

			((dynamic)objectToPopulate).Value = !string.IsNullOrEmpty(xElement.Value) && !xElement.HasElements ? xElement.Value : null;
		}
	}
}
