/*
 * Fills the public properties of an attribute object by name. Assigning through the string indexer
 * looks the key up as a property of T and converts the value from its text form to that property's
 * type. T must be the deriving class itself, as in Attributs : AttributeItemsType<Attributs>,
 * because the property is found on T but set on this object, and reflection rejects a property
 * that does not belong to the target's type. The indexer cannot be read.
 */
namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    using System;
    using System.Dynamic;
    using System.Xml;

    public class AttributeItemsType<T> : DynamicObject where T : class
    {

        public AttributeItemsType()
        {
        }

        /// <summary>
        /// The conversion is chosen by the property's type, tested in this order. Strings take
        /// value.ToString(). int and bool, nullable or not, go through XmlConvert, which reads XML
        /// forms such as "42", "true" or "1". Enums and nullable enums use Enum.Parse on the enum
        /// type, which is case-sensitive and accepts a member name or a number. Any other type
        /// throws NotImplementedException. Every branch calls ToString on value, so value must not
        /// be null.
        /// </summary>
        private void AssignerDonnees(System.Reflection.PropertyInfo info, object value)
        {
            if(info.PropertyType == typeof(string) )
            {
                info.SetValue(this, value.ToString() );
            }
            else if (info.PropertyType == typeof(int) || info.PropertyType == typeof(int?))
            {
                info.SetValue(this, XmlConvert.ToInt32(value.ToString()));
            }
            else if (info.PropertyType == typeof(bool) || info.PropertyType == typeof(bool?))
            {
                info.SetValue(this, XmlConvert.ToBoolean(value.ToString() ));
            }
            else if( info.PropertyType.IsEnum)
            {
                info.SetValue(this, Enum.Parse(info.PropertyType, value.ToString() ) );
            }
            else if (info.PropertyType.IsGenericType && info.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) && info.PropertyType.GenericTypeArguments[0].IsEnum)
            {
                info.SetValue(this, Enum.Parse(info.PropertyType.GenericTypeArguments[0], value.ToString()));
            }
            else
            {
                throw new NotImplementedException("Type non supporté:" + info.PropertyType.ToString() );
            }
        }

        public object this[string key]
        {
            get
            {
                throw new NotImplementedException("L'operateur [] est utilise en lecture du 201 seulement pour assigner les valeurs");
            }
            set
            {               
                // GetProperty matches only public properties and is case-sensitive, so "type" does
                // not find Type. A repeated key simply overwrites the earlier value.
                var info = typeof(T).GetProperty(key);
                if( info == null )
                {
                    throw new NotImplementedException(String.Format("Propriété non supportée: ({0}) par la classe {1}", key, typeof(T).ToString() ) );
                }
                this.AssignerDonnees(info, value);
            }
        }
    }
}
