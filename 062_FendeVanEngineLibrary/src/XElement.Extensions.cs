/*
 * Extension methods that test whether an XML element has a named attribute, optionally with a
 * given value compared case-insensitively.
 */
using System;
using System.Xml.Linq;

namespace FendeVan.Engine.Library
{
    public static class XElementExtensions
    {

        public static bool hasAttrib(this XElement elem, string attrib, string value)
        {
            // A missing attribute gives false instead of a null dereference.
            return elem.Attribute(attrib) != null && elem.Attribute(attrib).Value.Equals(value,StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool hasAttrib(this XElement elem, string attrib)
        {
            return elem.Attribute(attrib) != null;
        }
    }
}
