/*
 * Reply that carries the business submission as a System.Xml XmlDocument.
 */
using System.Xml;

namespace FendeVan.Shared.EApp.Queries.BusinessSubmission
{
    public class BusinessSubmissionQueryResponse
    {
        public XmlDocument XmlDocument { get; set; }
    }
}
