/*
 * Works on TXLife XML documents. It finds or adds the OLifE, holding and request or response
 * elements, stamps the transaction date and time, and converts dates, times and amounts to and
 * from text.
 */
using FendeVan.Core.Models;
using System;
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.Helpers
{
    public interface ITxLifeHelper
    {
        XElement AddIllustrationReportRequest(XElement parent);

        XElement GetOrCreateOLifE(XDocument request);

        XElement GetHolding(XDocument request);

        string FormatDate(DateTime date);

        DateTime ParseDate(string date);

        string FormatTime(DateTime date);

        string FormatAmount(decimal amount);

        XElement GetRequestResponseElement(XDocument txLifeDoc);

        void FillTransactionDateTime(XDocument txLifeDoc);
    }
}
