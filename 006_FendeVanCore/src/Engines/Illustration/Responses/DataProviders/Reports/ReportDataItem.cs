/*
 * Holds a report's XML document together with an error flag and an exception, so it can carry
 * either a result or a failure.
 */
namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders.Reports
{
    using System;
	using System.Xml.Linq;

	public class ReportDataItem
    {
        public XDocument Value { get; set; }
        public bool HasError { get; set; }
        public Exception Exception { get; set; }
    }
}
