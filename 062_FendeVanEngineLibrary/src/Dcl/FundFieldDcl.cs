/*
 * Turns one database row, given as a column-name to value dictionary, into a fund field key and
 * its record, returned as a pair ready to add to a dictionary.
 */
namespace FendeVan.Engine.Library.Dcl
{
    using System;
    using System.Collections.Generic;

    public class FundFieldDcl: BaseFundFieldDcl
    {
        internal static KeyValuePair<FundFieldPk, FundFieldDcl> BuildFromSQLObject(Dictionary<string, Object> row)
        {
            FundFieldPk fundFieldIdPk = new FundFieldPk();
            FundFieldDcl fundFieldDcl = new FundFieldDcl();

            // Column names match case-insensitively through upper-casing; any column outside the
            // seven listed is ignored.
            foreach (KeyValuePair<string, Object> element in row)
            {
                // Values whose string form is empty are skipped, so the matching property keeps
                // whatever it already holds; an empty TEXTVALUE, for example, leaves FieldValue
                // unchanged.
                if (String.IsNullOrEmpty(element.Value.ToString()) == false)
                {
                    switch (element.Key.ToUpperInvariant())
                    {
                        case "FUNDGUID":
                            fundFieldIdPk.FundGuid = element.Value.ToString();
                            break;
                        case "FIELDNAME":
                            fundFieldIdPk.FieldName = element.Value.ToString();
                            break;
                        case "FIELDTYPECODE":
                            fundFieldDcl.FieldTypeCode = element.Value.ToString();
                            break;
                        // Every value column writes the same FieldValue, so when a row has more
                        // than one non-empty value column, the one enumerated last wins.
                        case "TEXTVALUE":
                            fundFieldDcl.FieldValue = element.Value.ToString();
                            break;
                        case "FLOATVALUE":
                            // Double, Int32 and DateTime parsing here use the current culture and
                            // throw on text they cannot read, such as a non-numeric FLOATVALUE.
                            fundFieldDcl.FieldValue = Double.Parse(element.Value.ToString());
                            break;
                        case "INTVALUE":
                            fundFieldDcl.FieldValue = Int32.Parse(element.Value.ToString());
                            break;
                        case "DATEVALUE":
                            fundFieldDcl.FieldValue = DateTime.Parse(element.Value.ToString());
                            break;
                        default:
                            break;
                    }
                }
            }

            return new KeyValuePair<FundFieldPk, FundFieldDcl>(fundFieldIdPk, fundFieldDcl);
        }
    }
}
