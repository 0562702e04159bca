/*
 * An ActionLink variant whose link text goes into the HTML without encoding, so markup such as an
 * icon tag can form the link's content.
 */
using System;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.WebExtensions
{
    public static class HelperExtensions
    {
        public static MvcHtmlString RawActionLink(this HtmlHelper htmlHelper,
                                                 string linkText,
                                                 string actionName,
                                                 string controllerName,
                                                 string protocol,
                                                 string hostName,
                                                 string fragment,
                                                 object routeValues,
                                                 object htmlAttributes)
        {
            // build the link with a placeholder text, then put the raw link text in its place
            string placeholder = Guid.NewGuid().ToString();
            // ActionLink encodes its text, but a GUID holds only hex digits and dashes, so it
            // passes through unchanged and is all but certain not to clash with the URL or the
            // attributes.
            MvcHtmlString link = htmlHelper.ActionLink(placeholder, actionName, controllerName, protocol, hostName, fragment, routeValues, htmlAttributes);

            // linkText is inserted verbatim, so the caller must encode any part meant as plain
            // text.
            return MvcHtmlString.Create(link.ToString().Replace(placeholder, linkText));
        }
    }
}
