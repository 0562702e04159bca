/*
 * Full business-card shape. It adds the owning agent id, title, company, phone, fax, email and
 * postal address to the mini fields for id, default and current flags, and names.
 */
using System.Linq.Expressions;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.BusinessCards.Common
{
    public class BusinessCardInformation : BusinessCardMiniInformation
    {
        /// <summary>
        /// Carried here only, not in the mini form, so summaries do not reveal the owning agent.
        /// </summary>
        public int AgentId { get; set; }

        public string Title { get; set; }

        public string Company { get; set; }
        
        public string BusinessPhone { get; set; }
        public string BusinessPhoneExt { get; set; }
        public string CellPhone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string Jurisdiction { get; set; }
        public string PostalCode { get; set; }
    }
}
