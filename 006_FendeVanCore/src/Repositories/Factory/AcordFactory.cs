/*
 * Creates model objects by reflection while XML is mapped onto them. GetObject picks one of three
 * paths. For a list parent it makes a new element instance. For another parent it returns the
 * named property's current value, filling OLifEExtension properties first. With no parent it
 * creates the type named by objectName. Type names are resolved by filling each pattern in
 * namespaceList with the name and taking the first one Type.GetType finds, so the order of the
 * patterns sets precedence. The kernel is used only for extension properties.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Repositories.Factory
{
	[Bind]
	public class AcordFactory : IAcordFactory
	{
        private readonly IFendeVanKernel _fendeVanKernel;
        /// <summary>
        /// Each entry is an assembly-qualified type-name pattern whose {0} takes a type name;
        /// "Party" turns the first entry into "FendeVan.Core.Models.ACORD2.Party, FendeVan.Core".
        /// Lookups try the entries in the order the constructor adds them.
        /// </summary>
        protected readonly List<string> namespaceList = new List<string>();

        public AcordFactory(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
            namespaceList.Add("FendeVan.Core.Models.ACORD2.{0}, FendeVan.Core");
            namespaceList.Add("FendeVan.Core.Models.ACORD2.Extensions.{0}, FendeVan.Core");
            namespaceList.Add("FendeVan.Core.Models.ACORD2.Extensions.Policy.{0}, FendeVan.Core");
            namespaceList.Add("FendeVan.Core.Models.ACORD2.Extensions.RequestTemplate.{0}, FendeVan.Core");
            namespaceList.Add("FendeVan.Core.Models.ACORD2.Extensions.NewRequestTemplate.{0}, FendeVan.Core");
        }

		public object GetObject(object parentObject, string objectName)
        {
			// A parent that implements IList counts as a collection, so objectName is ignored and
			// a fresh element is created instead of a property being read.
			var parentList = parentObject as IList;
			object newObject = null;
			if (parentList != null)
			{
				newObject = CreateObjectFromList(parentList);
			}
			else
			{
				// With a parent the result is that parent's existing property value, or null when
				// no such property exists. Without a parent, objectName is resolved against
				// namespaceList and instantiated.
				newObject = parentObject != null ? CreateObjectFromType(parentObject, objectName) : CreateObjectFromActivator(objectName);
			}
            return newObject;
		}

		public object GetObjectList(object parentObject, string objectName)
		{
            // Collections are found by the element name plus "List", so "Coverage" reads the
            // parent's "CoverageList" property. No list is created here, so a missing or null
            // property gives null.
            return CreateObjectFromType(parentObject, objectName + "List");
        }

        public bool TypeExists(string objectName)
        {
            // Uses the same pattern search as CreateObjectFromActivator, so true means that method
            // can resolve the name.
            return namespaceList.Any(item => Type.GetType(string.Format(item, objectName)) != null);
        }

        public bool PropertyExists(object parentObject, string objectName)
        {
            return parentObject.GetType().GetProperty(objectName) != null;
        }

        private object CreateObjectFromActivator(string objectName)
        {
            // When a name exists in several namespaces, the earliest pattern wins.
            string valueToUse = namespaceList.FirstOrDefault(item => Type.GetType(string.Format(item, objectName)) != null);

            if (string.IsNullOrEmpty(objectName) || string.IsNullOrEmpty(valueToUse))
                return null;

			return Activator.CreateInstance(
				Type.GetType(string.Format(valueToUse, objectName), true));
		}

		private object CreateObjectFromType(object parentObject, string objectName)
		{
            PropertyInfo propertyInfo = parentObject?.GetType().GetProperty(objectName);

			if (propertyInfo == null)
			{
				return null;
			}

			if (propertyInfo.PropertyType == typeof (IOLifEExtension) ||
                propertyInfo.Name == "OLifEExtension")
			{
                // The kernel is asked for an IOLifEExtension binding named after the parent's type
                // name; when one exists, it replaces whatever the property held.
                var _extensionAttribute = _fendeVanKernel?.TryGet<IOLifEExtension>(parentObject.GetType().Name);
                if (_extensionAttribute != null)
                    propertyInfo.SetValue(parentObject, _extensionAttribute);

                // A plain OLifEExtension is assigned only if the property is still empty, so an
                // existing value survives when no named binding exists.
                if (propertyInfo.GetValue(parentObject, null) == null)
                    propertyInfo.SetValue(parentObject, new OLifEExtension());
			}

			// Other properties are returned as they stand and never instantiated here, so a null
			// property yields null.
			return propertyInfo.GetValue(parentObject, null);
		}

		private object CreateObjectFromList(object parentObject)
		{
			// Assumes the list is a generic type with a parameterless-constructible element type. A
			// type of the element's name in an earlier namespace of the list that derives from it (a
			// client's model) is created in its place.
			var itemType = parentObject.GetType().GetGenericArguments()[0];
			var type = namespaceList.Select(item => Type.GetType(string.Format(item, itemType.Name)))
				.FirstOrDefault(t => t != null && itemType.IsAssignableFrom(t)) ?? itemType;
			return Activator.CreateInstance(type);
		}
	}
}
