/*
 * Synchronous request with a permission id and an eApp id, answered with an XmlDocument.
 */
using ShortBus;

namespace FendeVan.Shared.EApp.Queries.BusinessSubmission
{
  public  class BusinessSubmissionQuery : IRequest<BusinessSubmissionQueryResponse>
    {
      public int PermissionId { get; set; }


        public int eAppId { get; set; }
    }
}
