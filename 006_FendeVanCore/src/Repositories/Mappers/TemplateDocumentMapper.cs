/*
 * Turns an XML template document into an illustration request template object. The factory creates
 * the root object from the root element's name, and the root's attributes are copied onto it. Each
 * direct child is then applied to it. A TXLife child with elements is stored whole as an XDocument
 * in the Template property. Other children with non-blank text go through
 * PropertiesMapper.Populate. The result is cast to the caller's expected template type.
 */
using System.Linq;
using System.Xml.Linq;
using FendeVan.Core.Models.ACORD2.Extensions.NewRequestTemplate;
using FendeVan.Core.Repositories.Factory;
using Ninject;
using FendeVan.Core.Models.ACORD2.Extensions.RequestTemplate;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Repositories.Mappers
{
    [Bind]
    public class TemplateDocumentMapper : ITemplateDocumentMapper
	{
		private readonly IAttributesMapper _attributesMapper;
		private readonly IPropertiesMapper _propertiesMapper;
		private readonly IAcordFactory _acordFactory;

		/// <inheritdoc />
		public TemplateDocumentMapper()
		{
		}

		/// <inheritdoc />
		public TemplateDocumentMapper(IAttributesMapper attributesMapper, IPropertiesMapper propertiesMapper, IAcordFactory acordFactory)
		{
			_attributesMapper = attributesMapper;
			_propertiesMapper = propertiesMapper;
			_acordFactory = acordFactory;
		}

		public IllustrationRequestTemplate Populate(XDocument xDocument)
		{
			XElement root = xDocument.Root;
			return (IllustrationRequestTemplate)RecursiveParsingOfXDocument(root, null);
		}

		public IllustrationNewBusinessRequestTemplate PopulateNewBusiness(XDocument xDocument)
		{
			XElement root = xDocument.Root;
			return (IllustrationNewBusinessRequestTemplate)RecursiveParsingOfXDocument(root, null);
		}

		private object RecursiveParsingOfXDocument(XElement element, object parentObject)
		{
			// A leaf produces no object and hands back the parent; for the root that is null, so
			// Populate returns null.
			if (!element.HasElements)
			{
				return parentObject;
			}

			object currentObject = null;
			// With a null parent the factory creates the class named by the element, so the root
			// element's name has to match a class in the factory's namespaces.
			currentObject = _acordFactory.GetObject(parentObject, element.Name.LocalName);

			if (currentObject != null)
			{
				if (element.HasAttributes)
				{
					_attributesMapper.Populate(element, currentObject);
				}
			}
			else
			{
				// When nothing was found, the element is taken as an item of the parent's
				// "<name>List" property, so "Coverage" reads "CoverageList". The factory then
				// creates a new instance of that list's element type.
				parentObject = _acordFactory.GetObjectList(parentObject, element.Name.LocalName);
				currentObject = _acordFactory.GetObject(parentObject, string.Empty);
				if (currentObject == null)		// Doesn't exist
					return null;
			}

			ParsingOfXElementChildren(element, currentObject);

			return currentObject;
		}

		private void ParsingOfXElementChildren(XElement xElement, object currentObject)
		{
			foreach (XElement childElement in xElement.Elements())
			{
				// TXLife is checked first, so an embedded TXLife block is stored under Template as
				// a separate document rooted at that element instead of being mapped field by
				// field.
				if (childElement.Elements().Any() && childElement.Name.LocalName == "TXLife")
				{
					_propertiesMapper.PopulateCurrentObjectWithObject("Template", currentObject, new XDocument(childElement));
				}
				else if (!string.IsNullOrWhiteSpace(childElement.Value))
				{
					// Children with blank text, including empty containers, are skipped; the rest
					// map onto currentObject by local name.
					_propertiesMapper.Populate(childElement, currentObject);
				}
			}
		}
	}
}
