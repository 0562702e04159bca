/*
 * Builds absolute URLs from a base and a relative path, and appends query-string parameters,
 * including a language parameter that is switched between French and English.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FendeVan.Desktop.CoreNew.Extensions
{
    public static class UriBuilderExtension
    {

        public static Uri GetUri(string baseUri, string relativeUri)
        {
            // A trailing slash is added because URI resolution replaces the base's last segment:
            // ".../api" with "items" would give ".../items" instead of ".../api/items". Only the
            // final character is tested, so baseUri must not be empty.
            var bUri = new Uri((baseUri.IndexOf("/", baseUri.Length - 1, 1, StringComparison.InvariantCultureIgnoreCase) > -1) ? baseUri : String.Format("{0}/", baseUri));
            // A single leading slash is stripped, since a rooted relative path would resolve from
            // the host root and drop the base path.
            var seg = (relativeUri.IndexOf("/", 0, 1, StringComparison.InvariantCultureIgnoreCase) > -1)
                ? relativeUri.Substring(1, relativeUri.Length - 1)
                : relativeUri;

            return new Uri(bUri, seg);
        }

        public static string GetAbsoluteUri(this string baseUri, string relativeUri)
        {
            return GetUri(baseUri, relativeUri).AbsoluteUri;
        }

        public static string GetAbsoluteUriWithParam(Uri uri, Dictionary<string, string> paramsDictionary)
        {
            return GetAbsoluteUriWithParam(uri.AbsoluteUri, paramsDictionary);
        }

        public static string GetAbsoluteUriWithParam(string absoluteUri, Dictionary<string, string> paramsDictionary)
        {
            var retour = new StringBuilder();
            retour.Append(absoluteUri);
            var hasQuery = false;
            if (absoluteUri.IndexOf("?", StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                hasQuery = true;
            }
            foreach (var key in paramsDictionary.Keys)
            {
                // The first parameter gets "?" unless the URL already contains one, later ones get
                // "&"; "…/page" with a=1 and b=2 becomes "…/page?a=1&b=2". Keys and values are
                // appended as given, in dictionary order.
                retour.AppendFormat("{0}{1}={2}", (hasQuery) ? "&" : "?", key, paramsDictionary[key]);
                hasQuery = true;
            }

            return retour.ToString();
        }

        public static string GetAbsoluteUriWithLanguage(Uri uri, string twoLetterIsoLanguageName)
        {
            return GetAbsoluteUriWithLanguage(uri.AbsoluteUri, twoLetterIsoLanguageName);
        }

        public static string GetAbsoluteUriWithLanguage(string absoluteUri, string twoLetterIsoLanguageName)
        {
            string paramUrl;
            if (absoluteUri.IndexOf("lang=", StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                // Any language name containing "fr" turns an existing "lang=en" into "lang=fr";
                // every other language turns "lang=fr" into "lang=en", so "de" ends up as English.
                paramUrl = (twoLetterIsoLanguageName.IndexOf("fr", StringComparison.InvariantCultureIgnoreCase) > -1) ?
                    absoluteUri.Replace("lang=en", "lang=fr") :
                    absoluteUri.Replace("lang=fr", "lang=en");
            }
            else
            {
                paramUrl = GetAbsoluteUriWithParam(absoluteUri, new Dictionary<string, string> { { "lang", twoLetterIsoLanguageName } });
            }
            return paramUrl;
        }
    }
}
