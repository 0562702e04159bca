/*
 * Builds an IllustrationRequestDcl from an XElement by walking its direct children and matching
 * each child's name. Transaction and report lists are built by their own BuildFromXml methods.
 * Each transaction gets the request under construction as its parent, so the request and its
 * transactions point at each other. The policy passed in becomes the request's back link.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;

namespace FendeVan.Engine.Library.Dcl
{
    public class IllustrationRequestDcl : BaseIllustrationRequestDcl
    {
        /// <summary>
        /// Any child whose name matches none of the branches is skipped. A list stays null when its
        /// container element is missing.
        /// </summary>
        internal static IllustrationRequestDcl BuildFromXml(XElement element, PolicyDcl parent)
        {
            var result = new IllustrationRequestDcl
            {
                Policy = parent
            };
            // Elements reads only the direct children, so a StartDate, EndDate or PolicyGuid
            // nested inside a transaction is not seen here.
            foreach (var elem in element.Elements())
            {
                // XName.ToString includes any namespace in braces, so a namespaced element matches
                // no branch and is ignored.
                if (elem.Name.ToString().Equals("IllustrationRequestGuid"))
                {
                    result.IllustrationRequestGuid = elem.Value;
                }
                else if (elem.Name.ToString().Equals("PolicyGuid"))
                {
                    result.PolicyGuid = elem.Value;
                }
                else if (elem.Name.ToString().Equals("StopOption"))
                {
                    result.StopOption = elem.Value;
                }
                else if (elem.Name.ToString().Equals("StartDate"))
                {
                    // DateTime.Parse uses the current culture and throws FormatException on empty
                    // or unreadable text, which ends the whole build.
                    result.StartDate = DateTime.Parse(elem.Value);
                }
                else if (elem.Name.ToString().Equals("EndDate"))
                {
                    result.EndDate = DateTime.Parse(elem.Value);
                }
                else if (elem.Name.ToString().Equals("IllustrationTransactions"))
                {
                    // A second IllustrationTransactions element replaces this list, dropping the
                    // transactions read from the first one.
                    result.IllustrationTransactions = new List<IllustrationTransactionDcl>();
                    // Descendants searches every depth, so an AsIllustrationTransaction nested
                    // under a wrapper element is still found.
                    foreach (var childElem in elem.Descendants())
                    {
                        if (childElem.Name == "AsIllustrationTransaction")
                        {
                            // The request is passed before its later children are read, so fields
                            // set after this point show up through the transaction's back link
                            // only once the loop finishes.
                            result.IllustrationTransactions.Add(
                                IllustrationTransactionDcl.BuildFromXml(childElem, result)
                                );
                        }
                    }
                }
                else if (elem.Name == "IllustrationReports")
                {
                    result.IllustrationReports = new List<IllustrationReportDcl>();
                    // This overload also searches every depth, but only for that exact name with
                    // no namespace. Reports are built without a link back to the request.
                    foreach (var childElem in elem.Descendants("AsIllustrationReport"))
                    {
                        result.IllustrationReports.Add(
                            IllustrationReportDcl.BuildFromXml(childElem)
                            );
                    }
                }
            }
            return result;
        }
    }
}
