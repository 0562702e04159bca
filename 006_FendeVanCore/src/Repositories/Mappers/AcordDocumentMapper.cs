/*
 * Turns an ACORD XML tree into an object graph by walking it depth first. For each element that
 * has children, the factory supplies an object named after the element. When it has none, the
 * element is treated as a repeated item: the factory supplies the parent's list and a new item for
 * it. Attributes, leaf children, repeated leaves and unknown extension children go to the
 * specialised mappers. Each finished object is then attached to its parent when that parent is a
 * list or an OLifEExtension.
 */
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using log4net;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Repositories.Factory;
using System.Reflection;

namespace FendeVan.Core.Repositories.Mappers
{
    [Bind]
    public class AcordDocumentMapper : IAcordDocumentMapper
    {
        private readonly IAttributesMapper attributesMapper;
        private readonly IListItemsMapper listItemsMapper;
        private readonly IPropertiesMapper propertiesMapper;
        private readonly IOLifEExtensionMapper oLifEExtensionMapper;
        private readonly IAcordFactory acordFactory;
        private static readonly ILog _log = LogManager.GetLogger(typeof(AcordDocumentMapper));

        public AcordDocumentMapper(IAttributesMapper attributesMapper, IListItemsMapper listItemsMapper, IPropertiesMapper propertiesMapper,
            IOLifEExtensionMapper oLifEExtensionMapper, IAcordFactory acordFactory)
        {
            this.attributesMapper = attributesMapper;
            this.listItemsMapper = listItemsMapper;
            this.propertiesMapper = propertiesMapper;
            this.oLifEExtensionMapper = oLifEExtensionMapper;
            this.acordFactory = acordFactory;
        }

        public TXLife Populate(XDocument xDocument)
        {
            var rootElement = xDocument.Root;
            // The root must map to a TXLife or the cast throws; a root without child elements
            // yields null.
            return (TXLife)this.RecursiveParsingOfXDocument(rootElement, null);
        }

        public object PopulateObject(XDocument xDocument)
        {
            var rootElement = xDocument.Root;
            return this.RecursiveParsingOfXDocument(rootElement, null);
        }

        public object PopulateObject(XElement xElement)
        {
            return this.RecursiveParsingOfXDocument(xElement, null);
        }

        private object RecursiveParsingOfXDocument(XElement element, object parentObject)
        {
            // Reached only when the starting element itself has no children, since the child loop
            // sends leaves straight to the mappers; the given parent, null at the top, is
            // returned.
            if (!element.HasElements)
            {
                return parentObject;
            }

            object currentObject = null;
            currentObject = this.acordFactory.GetObject(parentObject, element.Name.LocalName);

            if (currentObject != null)
            {
                // Attributes are mapped only on this path; items created through a list below get
                // none from here.
                if (element.HasAttributes)
                {
                    this.attributesMapper.Populate(element, currentObject);
                }
            }
            else 
            {
                // Reassigning parentObject to the list makes the attach step add the new item to
                // that list instead of to the original parent.
                parentObject = this.acordFactory.GetObjectList(parentObject, element.Name.LocalName);
                // An empty name asks the factory for a new item for the list just obtained.
                currentObject = this.acordFactory.GetObject(parentObject, string.Empty);

                if (currentObject == null)
                {
                    // Neither an object nor a list could be produced, so the whole subtree is
                    // skipped and nothing is attached.
                    return null;
                }
            }

            this.ParsingOfXElementChildren(element, currentObject);

            // Attaching comes after the children loop, so the object is already filled in when it
            // is added to its parent.
            this.PopulateParentObjectIfApplicable(element, currentObject, parentObject);

            return currentObject;
        }

        private void PopulateParentObjectIfApplicable(XElement element, object currentObject, object parentObject)
        {
            if (parentObject == null)
            {
                return;
            }

            if (parentObject is IList)
            {
                ((IList)parentObject).Add(currentObject);
            }

            if (parentObject is OLifEExtension)
            {
                // The choice depends on whether the extension has a property named after the child
                // object's type name.
                if (this.acordFactory.PropertyExists(parentObject, currentObject.GetType().Name))
                {
                    this.oLifEExtensionMapper.PopulatePropertyWithObject(element, parentObject, currentObject);
                }
                else
                {
                    this.oLifEExtensionMapper.PopulateWithObject(element, parentObject, currentObject);
                }
            }
        }

        private void ParsingOfXElementChildren(XElement xElement, object currentObject)
        {
            foreach (var xElementChild in xElement.Elements())
            {
                // The test is on the parent element's name: children of an OLifEExtension for
                // which the factory knows no type go to the extension mapper instead of being
                // built.
                if (xElement.Name.LocalName.Equals("OLifEExtension") && !this.acordFactory.TypeExists(xElementChild.Name.LocalName))
                {
                    this.oLifEExtensionMapper.Populate(xElementChild, currentObject);
                }
                else if (xElementChild.Elements().Any())
                {
                    // The return value is unused; the recursive call attaches the child object to
                    // currentObject itself.
                    this.RecursiveParsingOfXDocument(xElementChild, currentObject);
                }
                // A list's items are its list's however many they are (one product grouping too).
                else if (xElement.Elements(xElementChild.Name).Count() > 1 || currentObject is IList)
                {
                    if (currentObject is IList)
                    {
                        this.listItemsMapper.Populate(xElementChild, currentObject);
                    }
                    else
                    {
                        // Two sibling leaves named Coverage, for example, are looked up as a
                        // property named CoverageList on the current object.
                        var pi = currentObject.GetType().GetProperty(xElementChild.Name.LocalName + "List");
                        if (pi != null)
                        {
                            this.listItemsMapper.Populate(xElementChild, pi.GetValue(currentObject));
                        }
                        else
                        {
                                // When no such property exists, the values are dropped and only a
                                // debug message is logged.
                                _log.Debug("Missing list of '" + xElementChild.Name +"' for object " + xElement.Name);
                        }
                    }
                }
                else if (!string.IsNullOrWhiteSpace(xElementChild.Value) || xElementChild.HasAttributes)
                {
                    // Leaves with blank text and no attributes are skipped, so the matching
                    // property keeps its current value.
                    this.propertiesMapper.Populate(xElementChild, currentObject);
                }
            }
        }
    }
}
