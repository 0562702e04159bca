/*
 * Maps one XML element to a new list item. The factory creates an instance of the list's element
 * type, PropertiesMapper fills it from the element, and the item is appended to the list.
 */
using System.Collections;
using System.Xml.Linq;
using FendeVan.Core.Repositories.Factory;
using Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Repositories.Mappers
{
    [Bind]
    public class ListItemsMapper : IListItemsMapper
	{
		private readonly IPropertiesMapper propertiesMapper;
		private readonly IAcordFactory acordFactory;

		/// <inheritdoc />
		public ListItemsMapper()
		{
		}

		/// <inheritdoc />
		public ListItemsMapper(IPropertiesMapper propertiesMapper, IAcordFactory acordFactory)
		{
			this.propertiesMapper = propertiesMapper;
			this.acordFactory = acordFactory;
		}

		public void Populate(XElement xElement, object objectToPopulate)
		{
			// Passing the list as parent makes AcordFactory create a new element instance; the
			// empty name plays no part on that path.
			var itemOfObjectToPopulate = acordFactory.GetObject(objectToPopulate, string.Empty);
			propertiesMapper.PopulateCurrentObject(xElement, itemOfObjectToPopulate);
			((IList)objectToPopulate).Add(itemOfObjectToPopulate);
		}
	}
}
