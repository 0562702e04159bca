/*
 * Carries a policy's own columns and the object graph hanging off it: plan, keyed fields,
 * activities, segments, illustration requests, clients, roles, allocations and funds. The scalar
 * columns hold identifiers and codes as strings. The collections start null, because this type has
 * no constructor that creates them. IllustrationRequestDcl.BuildFromXml receives a PolicyDcl and
 * stores it as each request's Policy, so a policy and its requests can point at each other.
 */
using System;
using System.Collections.Generic;

namespace FendeVan.Engine.Library.Dcl
{
    public class BasePolicyDcl : IBasePolicyDcl
    {
        public string PolicyGuid { get; set; }
        public string StatusCode { get; set; }
        public DateTime PlanDate { get; set; }
        public string PolicyNumber { get; set; }
        public string PolicyName { get; set; }
        /// <summary>
        /// Raw XML text kept as a string; nothing here parses it.
        /// </summary>
        public string XmlData { get; set; }
        public string PlanGuid { get; set; }
        public string CompanyGuid { get; set; }
        public string IssueStateCode { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime UpDateTimedGmt { get; set; }

        public PlanDcl Plan { get; set; }
        /// <summary>
        /// Keyed by a PolicyFieldPk, which pairs a policy guid with a field name.
        /// </summary>
        public Dictionary<PolicyFieldPk, PolicyFieldDcl> Fields { get; set; }
        public List<ActivityDcl> Activities { get; set; }
        public List<SegmentDcl> Segments { get; set; }
        public List<IllustrationRequestDcl> IllustrationRequests { get; set; }
        public List<ClientDcl> Clients { get; set; }
        public List<RoleDcl> Roles { get; set; }
        public List<AllocationDcl> Allocations { get; set; }
        public List<FundDcl> Funds { get; set; }
    }
}
