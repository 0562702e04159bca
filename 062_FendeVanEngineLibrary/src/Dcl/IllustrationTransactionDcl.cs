/*
 * Builds an IllustrationTransactionDcl from an XElement by visiting every element beneath it and
 * copying the matching ones into properties. Strings are copied as they are. Amount and
 * IncreasePercent are parsed as Double and the dates as DateTime, so badly formatted text throws
 * and stops the caller's build too. The parent request is stored as the back link.
 */
using System;
using System.Xml.Linq;

namespace FendeVan.Engine.Library.Dcl
{
    public class IllustrationTransactionDcl : BaseIllustrationTransactionDcl
    {
        internal static IllustrationTransactionDcl BuildFromXml(XElement element, IllustrationRequestDcl parent)
        {
            var result = new IllustrationTransactionDcl
            {
                IllustrationRequest = parent
            };
            // Descendants goes to every depth, so a same-named element nested lower down is read
            // too. The one that comes last in document order wins.
            foreach (var elem in element.Descendants())
            {
                // Read from the transaction's own XML, so it can differ from the parent request's
                // guid.
                if (elem.Name.ToString().Equals("IllustrationRequestGuid"))
                {
                    result.IllustrationRequestGuid = elem.Value;
                }
                else if (elem.Name.ToString().Equals("IllustrationTransactionGuid"))
                {
                    result.IllustrationTransactionGuid = elem.Value;
                }
                else if (elem.Name.ToString().Equals("PrimaryType"))
                {
                    result.PrimaryType = elem.Value;
                }
                else if (elem.Name.ToString().Equals("SecondaryType"))
                {
                    result.SecondaryType = elem.Value;
                }
                else if (elem.Name.ToString().Equals("TertiaryType"))
                {
                    result.TertiaryType = elem.Value;
                }
                else if (elem.Name.ToString().Equals("Amount"))
                {
                    // Double.Parse follows the current culture, so "1.5" can fail or read
                    // differently where the decimal separator is a comma. It also throws on empty
                    // text.
                    result.Amount = Double.Parse(elem.Value);
                }
                else if (elem.Name.ToString().Equals("TransactionMode"))
                {
                    result.TransactionMode = elem.Value;
                }
                else if (elem.Name.ToString().Equals("StartDate"))
                {
                    result.StartDate = DateTime.Parse(elem.Value);
                }
                else if (elem.Name.ToString().Equals("EndDate"))
                {
                    result.EndDate = DateTime.Parse(elem.Value);
                }
                else if (elem.Name.ToString().Equals("IncreasePercent"))
                {
                    // The number is stored as written: "3" becomes 3.0, not 0.03.
                    result.IncreasePercent = Double.Parse(elem.Value);
                }
                else if (elem.Name.ToString().Equals("SupplementalSolveType"))
                {
                    result.SupplementalSolveType = elem.Value;
                }
            }
            // Fields is never set here, so it stays null.
            return result;
        }
    }
}
