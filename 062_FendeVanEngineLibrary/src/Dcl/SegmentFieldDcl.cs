/*
 * Turns one AsSegmentField element into a key holding SegmentGuid and FieldName and a value
 * holding FieldTypeCode and a typed FieldValue.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using FendeVan.Engine.Library.Dcl;
using System;
using System.Globalization;

namespace FendeVan.Engine.Library.Dcl
{
    /// <summary>
    /// Represents an asSegmentField element packaged in the AsXML
    /// </summary>
    public class SegmentFieldDcl : BaseSegmentFieldDcl
    {
        /// <summary>
        /// Checks every descendant, so when several value elements are present, the last one read
        /// wins. FieldValue ends up a string, double, int or DateTime depending on which element
        /// supplied it. Numbers and dates are parsed with the invariant culture, so "1.5" reads as
        /// 1.5 in any locale, and text that cannot be parsed throws FormatException.
        /// </summary>
        internal static KeyValuePair<SegmentFieldPk, SegmentFieldDcl> BuildFromXml(XElement element)
        {
            SegmentFieldPk pk = new SegmentFieldPk();
            SegmentFieldDcl dcl = new SegmentFieldDcl();

            foreach (XElement spChild in element.Descendants())
            {
                if (spChild.Name.ToString().Equals("SegmentGuid"))
                    pk.SegmentGuid = spChild.Value;

                else if (spChild.Name.ToString().Equals("FieldName"))
                    pk.FieldName = spChild.Value;

                else if (spChild.Name.ToString().Equals("FieldTypeCode"))
                    dcl.FieldTypeCode = spChild.Value;

                else if (spChild.Name.ToString().Equals("TextValue"))
                    dcl.FieldValue = spChild.Value;

                else if (spChild.Name.ToString().Equals("FloatValue"))
                    dcl.FieldValue = double.Parse(spChild.Value, CultureInfo.InvariantCulture);

                else if (spChild.Name.ToString().Equals("IntValue"))
                    dcl.FieldValue = int.Parse(spChild.Value, CultureInfo.InvariantCulture);

                else if (spChild.Name.ToString().Equals("DateValue"))
                    dcl.FieldValue = DateTime.Parse(spChild.Value, CultureInfo.InvariantCulture);
            }

            return new KeyValuePair<SegmentFieldPk, SegmentFieldDcl>(pk, dcl);
        }
    }
}
