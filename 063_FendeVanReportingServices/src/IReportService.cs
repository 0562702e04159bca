/*
 * Declares one asynchronous report-generation operation, overloaded to take XML as text or as raw
 * bytes, and yielding the report as bytes.
 */
using System;
using Common.Logging;
using FendeVan.ReportingServices.EcrionWebService;
using System.ServiceModel;
using System.Threading.Tasks;

namespace FendeVan.ReportingServices
{
    public interface IReportService
    {
        Task<byte[]> GenerateReport(string xml);
        Task<Byte[]> GenerateReport(Byte[] xmlData);
    }
}
