/*
 * Sets properties of model objects from XML elements by reflection, converting element text to the
 * property's type. The target property is found by the element's local name, an explicit name or
 * "Value". An element with attributes is handed to the attributes mapper instead of having its
 * text assigned. A missing property is logged at debug level and skipped. PropertyInfoSetValue
 * routes text to enum, nullable or plain conversion.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using log4net;
using Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Repositories.Mappers
{
	[Bind]
	public class PropertiesMapper : IPropertiesMapper
	{
		/// <inheritdoc />
		public PropertiesMapper()
		{
		}

		private readonly IAttributesMapper _attributesMapper;

		private static readonly ILog _log = LogManager.GetLogger(typeof(PropertiesMapper));

		/// <inheritdoc />
		public PropertiesMapper(IAttributesMapper attributesMapper)
		{
			_attributesMapper = attributesMapper;
		}

		public void Populate(XElement xElement, object objectToPopulate)
		{
			var property = objectToPopulate.GetType().GetProperty(xElement.Name.LocalName);

			if (property == null)
			{
                    _log.Debug("Missing property '" + xElement.Name.LocalName + "' for object " +
                               objectToPopulate.GetType().Name);
				return;
			}

			// With attributes, the text is not assigned; the object already held by the property
			// gets the attributes and its own Value. A null property value means the element is
			// dropped.
			if (xElement.HasAttributes)
            {
                var val = property.GetValue(objectToPopulate, null);
                if (val != null)
                    HandleAttributes(xElement, ref val);
			}
			else
			{
				// Text goes straight into the property; <Amount>12.50</Amount> sets a decimal
				// Amount to 12.50m.
				PropertyInfoSetValue(property, objectToPopulate, xElement.Value);
			}

		}

		/// <summary>
		/// Fills the object itself rather than one of its properties; list items and extension
		/// values use this.
		/// </summary>
		public void PopulateCurrentObject(XElement xElement, object objectToPopulate)
		{
			if (xElement.HasAttributes)
			{
				HandleAttributes(xElement, ref objectToPopulate);
			}
			else
			{
				// A type without a Value property leaves property null, which PropertyInfoSetValue
				// treats as nothing to set.
				var property = objectToPopulate.GetType().GetProperty("Value");

				PropertyInfoSetValue(property, objectToPopulate, xElement.Value);
			}
		}

		/// <summary>
		/// Assigns sourceObject unconverted, so it has to match the property's type or SetValue
		/// throws.
		/// </summary>
		public void PopulateCurrentObjectWithObject(XElement xElement, object objectToPopulate, object sourceObject)
		{
			var property = objectToPopulate.GetType().GetProperty(xElement.Name.LocalName);
			if (property == null)
			{
                    _log.Debug("Missing property '" + xElement.Name.LocalName + "' for object " +
                               objectToPopulate.GetType().Name);
				return;
			}

			property.SetValue(objectToPopulate, sourceObject);
		}

		public void PopulateCurrentObjectWithValue(string propertyName, object objectToPopulate, string value)
		{
			var property = objectToPopulate.GetType().GetProperty(propertyName);
			if (property == null)
			{
				_log.Debug("Missing property '" + propertyName + "' for object " +
						   objectToPopulate.GetType().Name);
				return;
			}

			PropertyInfoSetValue(property, objectToPopulate, value);
		}

        /// <summary>
        /// TemplateDocumentMapper calls this with "Template" to store an embedded TXLife document.
        /// </summary>
        public void PopulateCurrentObjectWithObject(string propertyName, object objectToPopulate, object sourceObject)
        {
            var property = objectToPopulate.GetType().GetProperty(propertyName);
            if (property == null)
            {
                _log.Debug("Missing property '" + propertyName + "' for object " +
                           objectToPopulate.GetType().Name);
                return;
            }

            property.SetValue(objectToPopulate, sourceObject);
        }

		/// <summary>
		/// A null target is skipped, so the element's attributes are not applied anywhere.
		/// </summary>
		private void HandleAttributes(XElement xElement, ref object objectToPopulate)
		{
            if (objectToPopulate != null)
                _attributesMapper.Populate(xElement, objectToPopulate);
		}

		private void PropertyInfoSetValue(PropertyInfo propertyInfo, object objectToPopulate, string value)
		{
			if (propertyInfo == null)
				return;

			// Nullable enums are tested before other nullables so they are parsed by name rather
			// than going through ConvertToNullable.
			if (propertyInfo.PropertyType.IsEnum || IsNullableEnum(propertyInfo.PropertyType))
				SetEnumValue(objectToPopulate, propertyInfo, value);
			else if (Nullable.GetUnderlyingType(propertyInfo.PropertyType) != null)
				SetNullableValue(objectToPopulate, propertyInfo, value);
			else
				SetValue(objectToPopulate, propertyInfo, value);
		}


		private void SetNullableValue(object objectToPopulate, PropertyInfo propertyInfo, string value)
		{
			// For int?, the code converts as Int32. Empty text makes Convert throw FormatException
			// rather than produce null, and underlying types not listed in ConvertToNullable are
			// set to null.
			Type targetPropertyType = propertyInfo.PropertyType.GetGenericArguments()[0];
			propertyInfo.SetValue(objectToPopulate, ConvertToNullable(value, Type.GetTypeCode(targetPropertyType), targetPropertyType));
		}

		private void SetEnumValue(object objectToPopulate, PropertyInfo propertyInfo, string value)
		{
			var targetType = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ??
									 propertyInfo.PropertyType;
			// Enum.Parse accepts a member name or numeric text, matching names case-sensitively;
			// an unknown name throws ArgumentException.
			propertyInfo.SetValue(objectToPopulate, Enum.Parse(targetType, value));
		}

		private void SetValue(object objectToPopulate, PropertyInfo propertyInfo, string value)
		{
			// Decimal and Int32 parse with the invariant culture, so "1.5" reads as 1.5 on any
			// server, while DateTime uses the current culture. Boolean accepts only "true" or
			// "false" in any case, so "1" throws FormatException.
			switch (Type.GetTypeCode(propertyInfo.PropertyType))
			{
				case TypeCode.Decimal:
					propertyInfo.SetValue(objectToPopulate, Convert.ToDecimal(value, CultureInfo.InvariantCulture));
					break;
				case TypeCode.Int32:
					propertyInfo.SetValue(objectToPopulate, Convert.ToInt32(value, CultureInfo.InvariantCulture));
					break;
				case TypeCode.Boolean:
					propertyInfo.SetValue(objectToPopulate, Convert.ToBoolean(value));
					break;
				case TypeCode.DateTime:
					propertyInfo.SetValue(objectToPopulate, Convert.ToDateTime(value));
					break;
				case TypeCode.Object:
				{
					// Guid has TypeCode.Object, so it needs its own parse. Other Object-typed
					// properties get the raw string, which SetValue accepts only if the property
					// can hold a string.
					if (propertyInfo.PropertyType == typeof(Guid))
					{
						propertyInfo.SetValue(objectToPopulate, Guid.Parse(value));
					}
					else
					{
						propertyInfo.SetValue(objectToPopulate, value);
					}
					break;
				}
				// Covers String and every other type code by assigning the text unchanged.
				default:
					propertyInfo.SetValue(objectToPopulate, value);
					break;
			}
		}

		private object ConvertToNullable(object o, TypeCode typeCode, Type targetPropertyType)
		{
			switch (typeCode)
			{
				case TypeCode.Decimal:
					return Convert.ToDecimal(o, CultureInfo.InvariantCulture);
				case TypeCode.Int32:
					return Convert.ToInt32(o, CultureInfo.InvariantCulture);
				case TypeCode.Boolean:
					return Convert.ToBoolean(o);
				case TypeCode.DateTime:
					return Convert.ToDateTime(o);
				// Mirrors the Guid case in SetValue; other object types give null.
				case TypeCode.Object:
					if (targetPropertyType == typeof(Guid))
						return Guid.Parse((string)o);
					else
						return null;
				default:
					return null;
			}
		}

		/// <summary>
		/// int? gives false; a Nullable of an enum gives true.
		/// </summary>
		private bool IsNullableEnum(Type enumType)
		{
			var type = Nullable.GetUnderlyingType(enumType);
			return type != null && type.IsEnum;
		}
	}
}
