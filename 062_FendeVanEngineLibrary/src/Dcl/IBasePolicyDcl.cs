/*
 * Contract for a policy record: identifying strings and dates, raw XML, the linked plan, and child
 * collections of fields, activities, segments, requests, clients, allocations, roles and funds.
 */
using System;
using System.Collections.Generic;

namespace FendeVan.Engine.Library.Dcl
{
	public interface IBasePolicyDcl
    {
		String PolicyGuid { get; set; }
		String StatusCode { get; set; }
		DateTime PlanDate { get; set; }
		String PolicyNumber { get; set; }
		String PolicyName { get; set; }
		String XmlData { get; set; }
        String PlanGuid { get; set; }
        String CompanyGuid { get; set; }
		String IssueStateCode { get; set; }
		DateTime CreationDate { get; set; }
        DateTime UpDateTimedGmt { get; set; }
        PlanDcl Plan { get; set; }
        /// <summary>
        /// PolicyTool builds keys for this dictionary from PolicyGuid plus a field name, so
        /// PolicyGuid must match the keys stored here.
        /// </summary>
        Dictionary<PolicyFieldPk, PolicyFieldDcl> Fields { get; set; }
        List<ActivityDcl> Activities { get; set; }
        List<SegmentDcl> Segments { get; set; }
        List<IllustrationRequestDcl> IllustrationRequests { get; set; }
        List<ClientDcl> Clients { get; set; }
        List<AllocationDcl> Allocations { get; set; }
        List<RoleDcl> Roles { get; set; }
        List<FundDcl> Funds { get; set; }
    }
}
