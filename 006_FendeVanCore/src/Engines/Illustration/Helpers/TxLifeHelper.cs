/*
 * Builds and reads parts of a TXLife illustration request through IXmlHelper: it adds the report
 * request, finds or creates the TXLifeRequest/OLifE path, stamps a reference GUID with execution
 * date and time, and formats dates, times and amounts as text.
 */
using System;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Globalization;

namespace FendeVan.Core.Engines.Illustration.Helpers
{
    /// <summary>
    /// Helper class for illustration request
    /// </summary>
    public class TxLifeHelper : ITxLifeHelper
    {
        private readonly IXmlHelper xmlHelper;
        /// <summary>
        /// A fixed culture keeps a period as the decimal separator whatever the server's culture.
        /// </summary>
        private readonly CultureInfo calcCultureInfo = new CultureInfo("en-US");

        public TxLifeHelper(IXmlHelper xmlHelper)
        {
            this.xmlHelper = xmlHelper;
        }

        public XElement AddIllustrationReportRequest(XElement parent)
        {
            var requestNode = xmlHelper.AppendChild(parent, "IllustrationReportRequest");
            xmlHelper.FillOrCreateChild(requestNode, "IllustrationReportType", "").SetAttributeValue("tc", "1");
            return requestNode;
        }

        public XElement GetOrCreateOLifE(XDocument request)
        {
            XElement oLifE;
            // GetOrCreateChild reuses an existing element, so repeated calls return the same OLifE
            // node.
            XElement txlifeRequest = xmlHelper.GetOrCreateChild(request.Root, "TXLifeRequest");
            oLifE = xmlHelper.GetOrCreateChild(txlifeRequest, "OLifE");
            return oLifE;
        }

        public string FormatDate(DateTime date)
        {
            return date.ToString("yyyy-MM-dd");
        }
        public DateTime ParseDate(string date)
        {
            // DateTime.Parse reads the text with the current culture.
            return DateTime.Parse(date);
        }

        public string FormatTime(DateTime date)
        {
            return date.ToString("HH:mm:ss");
        }

        public string FormatAmount(decimal amount)
        {
            // Math.Round defaults to rounding half to even, so 2.345 becomes 2.34 and 2.355
            // becomes 2.36.
            return Math.Round(amount, 2).ToString(calcCultureInfo);
        }

        public XElement GetRequestResponseElement(XDocument request)
        {
            // The request path is preferred; a response document is used otherwise, and null comes
            // back if neither exists.
            return request.XPathSelectElement("/TXLife/TXLifeRequest") ?? request.XPathSelectElement("/TXLife/TXLifeResponse");
        }

        public void FillTransactionDateTime(XDocument request)
        {
            XElement requestElement = GetRequestResponseElement(request);

            // A new GUID is written on each call, replacing any earlier value.
            xmlHelper.FillOrCreateChild(requestElement, "TransRefGUID", Guid.NewGuid().ToString());
            xmlHelper.FillOrCreateChild(requestElement, "TransExeDate", FormatDate(DateTime.Today));
            xmlHelper.FillOrCreateChild(requestElement, "TransExeTime", FormatTime(DateTime.Now));

        }

        /// <summary>
        /// Traverses an XML request document and returns the Holding element
        /// </summary>
        public XElement GetHolding(XDocument request)
        {
            string HOLDING_XPATH = "/TXLife/TXLifeRequest/OLifE/Holding";

            // Only request documents are searched; a response document or a missing Holding gives
            // null.
            return request.XPathSelectElement(HOLDING_XPATH);
        }
    }
}
