/*
 * Turns a tree of sections and links into nested HTML list markup, appending everything to the
 * element the caller passes in. A section with sub-sections gets its own ul, which holds the
 * section name as text, an li with an anchor for each of its links, and then the output of
 * recursing into each sub-section with that ul as the parent. A section without sub-sections adds
 * its link items straight into the enclosing element.
 */
using System.Linq;
using System.Xml.Linq;
using FendeVan.Core.Models;

namespace FendeVan.Core.Tools
{
    public static class HtmlNavigationTool
    {
        public static XElement BuildNavigationElements(XElement parentElement, Section topSection)
        {
            // A null element or section adds nothing and yields null.
            if (parentElement != null && topSection != null)
            {
                if (topSection.SubSections.Any())
                {
                    var unorderedList = new XElement("ul", topSection.SectionName);

                    foreach (var link in topSection.Links)
                    {
                        // The anchor is added as a child element of the list item.
                        unorderedList.Add(new XElement("li", new XElement("a", new XAttribute("href", link.Url), link.Name)));
                    }

                    foreach (var section in topSection.SubSections)
                    {
                        BuildNavigationElements(unorderedList, section);
                    }

                    parentElement.Add(unorderedList);
                }
                else
                {
                    foreach (var link in topSection.Links)
                    {
                        parentElement.Add(new XElement("li", new XElement("a", new XAttribute("href", link.Url), link.Name)));
                    }
                }
                // Only the root call, for a section with no parent, adds the tab class and returns
                // the element. Recursive calls return null, and their results are discarded.
                if (topSection.ParentSection == null)
                {
                    parentElement.Add(new XAttribute("class", "nav nav-tabs"));
                    return parentElement;
                }
            }
            return null;
        }
    }
}
