/*
 * Turns one policy out of an AsXML document into a PolicyDcl tree, adding fund data read from the
 * database. BuildFromXml finds the AsPolicy element whose PolicyGuid child equals the given guid
 * and copies its scalar children. It then calls the Build helpers, each of which puts a new
 * collection on the policy or a child object and fills it from matching elements anywhere under
 * the root. Child records are tied to their parent by a guid child element, and child Dcl
 * factories usually receive the parent object. Funds and their fields come from SQL queries run
 * through an ISqlHelper resolved from the Ninject kernel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Dcl;
using System.Xml.Linq;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;

namespace FendeVan.Engine.Library.Dcl
{
    /// <summary>
    /// Represents an asPolicy element packaged in the AsXML
    /// </summary>
    public class PolicyDcl : BasePolicyDcl
    {
        /// <summary>
        /// Expects element to be a root holding AsPolicy and related elements. Every AsPolicy it
        /// scans must have a PolicyGuid child, because reading Value on a missing child throws
        /// NullReferenceException. If no policy matches, the scalar properties keep their defaults,
        /// but every collection below is still built.
        /// </summary>
        internal static PolicyDcl BuildFromXml(XElement element, string guid)
        {
            PolicyDcl dcl = new PolicyDcl();

            // Elements() flattens the children of every matching AsPolicy. If two policies share
            // the guid, the later one's values overwrite the earlier ones in the loop below.
            List<XElement> policies = element
               .Descendants("AsPolicy")
               .Where(a => a.Element("PolicyGuid").Value == guid)
               .Elements()
               .ToList();

            foreach (XElement child in policies)
            {
                // Name.ToString() puts any namespace in front as {ns}name, so only un-namespaced
                // children with these exact, case-sensitive names match. Any other child is
                // ignored. The two date fields go through DateTime.Parse, which uses the current
                // culture and throws FormatException on text it cannot parse.
                if (child.Name.ToString().Equals("PolicyGuid"))
                    dcl.PolicyGuid = child.Value;

                else if (child.Name.ToString().Equals("UpdatedGMT"))
                    dcl.UpDateTimedGmt = DateTime.Parse(child.Value);

                else if (child.Name.ToString().Equals("StatusCode"))
                    dcl.StatusCode = child.Value;

                else if (child.Name.ToString().Equals("PolicyNumber"))
                    dcl.PolicyNumber = child.Value;

                else if (child.Name.ToString().Equals("PolicyName"))
                    dcl.PolicyName = child.Value;

                else if (child.Name.ToString().Equals("PlanGuid"))
                    dcl.PlanGuid = child.Value;

                else if (child.Name.ToString().Equals("CompanyGuid"))
                    dcl.CompanyGuid = child.Value;

                else if (child.Name.ToString().Equals("IssueStateCode"))
                    dcl.IssueStateCode = child.Value;

                else if (child.Name.ToString().Equals("CreationDate"))
                    dcl.CreationDate = DateTime.Parse(child.Value);

            }

            // BuildFund queries by PlanGuid, so it has to run after the loop above has set that
            // value. The other steps only read the XML and the policy reference.
            BuildPolicyFields(dcl, element, guid);

            // Unlike the guid-filtered steps, clients, allocations and roles are taken from every
            // matching element under the root, not only from those carrying this policy's guid.
            BuildClient(dcl, element);

            BuildAllocation(dcl, element);

            BuildFund(dcl);

            BuildRole(dcl, element);

            BuildIllustrationRequests(dcl, element, guid);

            BuildSegments(dcl, element, guid);

            return dcl;
        }

        internal static void BuildPolicyFields(PolicyDcl policy, XElement element, string guid)
        {
            // Keys are compared with PolicyFieldPk's own comparer. Add throws ArgumentException if
            // two AsPolicyField elements produce keys that this comparer treats as equal.
            policy.Fields = new Dictionary<PolicyFieldPk, PolicyFieldDcl>(new PolicyFieldPk.PolicyFieldPkComparer());

            List<XElement> asPolicies = element
                .Descendants("AsPolicyField")
                .Where(a => a.Element("PolicyGuid").Value == guid)
                .ToList();

            foreach (XElement asPolicy in asPolicies)
            {
                // PolicyFieldDcl.BuildFromXml returns a key/value pair, which is stored unchanged.
                var pf = PolicyFieldDcl.BuildFromXml(asPolicy);
                policy.Fields.Add(pf.Key, pf.Value);
            }
        }

        internal static void BuildSegments(PolicyDcl policy, XElement element, string guid)
        {
            List<XElement> asSegments = element
                .Descendants("AsSegment")
                .Where(a => a.Element("PolicyGuid").Value == guid)
                .ToList();

            policy.Segments = new List<SegmentDcl>();

            foreach (XElement segment in asSegments)
            {
                var seg = SegmentDcl.BuildFromXml(segment, policy);
                policy.Segments.Add(seg);

                // Segment fields are looked up by the guid that SegmentDcl parsed, not by the
                // policy guid, so they can only be built once the segment exists.
                BuildSegmentFields(seg, element, seg.SegmentGuid);
            }
        }

        internal static void BuildSegmentFields(SegmentDcl segment, XElement element, string guid)
        {
            segment.Fields = new Dictionary<SegmentFieldPk, SegmentFieldDcl>(new SegmentFieldPk.SegmentFieldPkComparer());

            // All AsSegmentField elements under the root are scanned once for each segment. Each
            // of them must have a SegmentGuid child.
            List<XElement> asSegments = element
                .Descendants("AsSegmentField")
                .Where(a => a.Element("SegmentGuid").Value == guid)
                .ToList();

            foreach (XElement asSegment in asSegments)
            {
                var sf = SegmentFieldDcl.BuildFromXml(asSegment);
                segment.Fields.Add(sf.Key, sf.Value);
            }
        }

        internal static void BuildIllustrationBasis(IllustrationRequestDcl illustrationRequest, XElement element)
        {
            // Bases are matched to the request by IllustrationRequestGuid. This runs from
            // BuildIllustrationRequests after the request object has been built.
            List<XElement> illustrationBases = element
             .Descendants("AsIllustrationBasis")
             .Where(a => a.Element("IllustrationRequestGuid").Value == illustrationRequest.IllustrationRequestGuid)
             .ToList();

            illustrationRequest.IllustrationBases = new List<IllustrationBasisDcl>();

            foreach (XElement illustrationBasis in illustrationBases)
            {
                IllustrationBasisDcl illustrationBasisDcl = IllustrationBasisDcl.BuildFromXml(illustrationBasis, illustrationRequest);

                illustrationRequest.IllustrationBases.Add(illustrationBasisDcl);

                //Build Illustration Basis Fields
                List<XElement> illustrationBasisFields = element
                    .Descendants("AsIllustrationBasisField")
                    .Where(a => a.Element("IllustrationBasisGuid").Value == illustrationBasisDcl.IllustrationBasisGuid)
                    .ToList();

                // This dictionary uses the key type's default equality comparer, unlike the
                // policy, segment and role field dictionaries. The same holds for activity and
                // fund fields.
                illustrationBasisDcl.Fields = new Dictionary<IllustrationBasisFieldPk, IllustrationBasisFieldDcl>();
                foreach (XElement illustrationBasisField in illustrationBasisFields)
                {
                    var ibf = IllustrationBasisFieldDcl.BuildFromXml(illustrationBasisField, illustrationBasisDcl);
                    illustrationBasisDcl.Fields.Add(ibf.Key, ibf.Value);
                }
            }
        }

        internal static void BuildClient(PolicyDcl policy, XElement element)
        {
            policy.Clients = new List<ClientDcl>();

            List<XElement> clients = element.Descendants("AsClient").ToList();

            foreach (XElement client in clients)
            {
                // Each client receives the policy so that ClientDcl can refer back to it.
                ClientDcl clientDcl = ClientDcl.BuildFromXml(client, policy);
                policy.Clients.Add(clientDcl);
            }
        }

        internal static void BuildAllocation(PolicyDcl policy, XElement element)
        {
            policy.Allocations = new List<AllocationDcl>();

            List<XElement> allocations = element.Descendants("AsAllocation").ToList();

            foreach (XElement allocation in allocations)
            {
                var allocationDcl = AllocationDcl.BuildFromXml(allocation, policy);
                policy.Allocations.Add(allocationDcl);
            }
        }
        
        /// <summary>
        /// Funds come from the database rather than from the XML. A null PlanGuid is passed on as a
        /// null parameter value.
        /// </summary>
        internal static void BuildFund(PolicyDcl policy)
        {
            // ONLY Include Funds Associated with a Policy through the Plans Company.

            policy.Funds = new List<FundDcl>();

            // Single quotes are doubled because the value goes inside the quoted '[PlanGUID]'
            // literal in the query text. The dictionary key matches that bracketed token.
            var queryParameters = new Dictionary<string, string>()
            {
                { "PlanGUID", policy.PlanGuid == null ? null : policy.PlanGuid.Replace("'", "''") }
            };

            // The helper is resolved from the Ninject kernel on every call, so the kernel must
            // already have an ISqlHelper binding.
            ISqlHelper sqlHelper = Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<ISqlHelper>();

            // Reaches the plan through a chain of joins: fund company, a role with RoleCode '09'
            // on that company, the role's client, the company owned by that client, and that
            // company's plan. The plan guid condition sits in the last join.
            List<Dictionary<string, object>> funds =
                sqlHelper.SelectListOfRows(@"SELECT 
                                                 AsFund.FundGUID,
                                                 AsFund.FundName,
                                                 AsFund.TypeCode FundCode,
                                                 AsFund.CurrencyCode,
                                                 AsFund.CALENDARCODE,
                                                 AsFund.COMPANYGUID
                                               FROM AsFund 
                                               JOIN AsRole 
                                                 ON AsFund.CompanyGUID = AsRole.CompanyGUID 
                                                AND AsRole.RoleCode = '09' 
                                               JOIN AsClient 
                                                 ON AsClient.ClientGUID = AsRole.ClientGUID 
                                               JOIN AsCompany 
                                                 ON AsCompany.ClientGUID = AsClient.ClientGUID 
                                               JOIN AsPlan 
                                                 ON AsPlan.CompanyGUID = AsCompany.CompanyGUID 
                                                AND AsPlan.PlanGuid = '[PlanGUID]'", queryParameters);

            foreach (var child in funds)
            {
                FundDcl fund = FundDcl.BuildFromSQLObject(child);
                policy.Funds.Add(fund);
                // Each fund runs its own query for its fields, so there is one extra query for
                // every fund returned.
                BuildFundField(fund);
            }
        }

        internal static void BuildFundField(FundDcl fund)
        {
            fund.Fields = new Dictionary<FundFieldPk, FundFieldDcl>();

            // Quotes are doubled the same way as in BuildFund, this time for the '[FundGuid]'
            // token.
            var queryParameters = new Dictionary<string, string>()
            {
                {"FundGuid", fund.FundGUID == null ? null : fund.FundGUID.Replace("'", "''") }
            };

            ISqlHelper sqlHelper = Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<ISqlHelper>();

            List<Dictionary<string, object>> fundFields = sqlHelper.SelectListOfRows(@"SELECT 
                                     AsFundField.FundGUID,AsFundField.FieldName,AsFundField.FieldTypeCode,AsFundField.DateValue,AsFundField.textValue,
                                     AsFundField.IntValue,AsFundField.FloatValue
                                     FROM AsFundField 
                                     WHERE AsFundField.FundGUID = '[FundGuid]'", queryParameters);

            foreach (var fundField in fundFields)
            {
                var fundFieldDcl = FundFieldDcl.BuildFromSQLObject(fundField);
                fund.Fields.Add(fundFieldDcl.Key, fundFieldDcl.Value);
            }
        }

        internal static void BuildRole(PolicyDcl policy, XElement element)
        {
            policy.Roles = new List<RoleDcl>();
            List<XElement> roles = element.Descendants("AsRole").ToList();

            foreach (XElement role in roles)
            {
                RoleDcl roleDcl = RoleDcl.BuildFromXml(role, policy);
                policy.Roles.Add(roleDcl);

                // Build Fields
                BuildRoleFields(roleDcl, element, roleDcl.RoleGuid);
            }
        }

        internal static void BuildRoleFields(RoleDcl role, XElement element, string guid)
        {
            role.Fields = new Dictionary<RoleFieldPk, RoleFieldDcl>(new RoleFieldPk.RoleFieldPkComparer());

            List<XElement> asRoles = element
                .Descendants("AsRoleField")
                .Where(a => a.Element("RoleGuid").Value == guid)
                .ToList();

            foreach (XElement asRole in asRoles)
            {
                var rf = RoleFieldDcl.BuildFromXml(asRole);
                // Add throws ArgumentException when RoleFieldPkComparer treats two keys as equal.
                role.Fields.Add(rf.Key, rf.Value);
            }
        }

        internal static void BuildIllustrationTransactions(IllustrationRequestDcl illustrationRequest, XElement element)
        {
            List<XElement> illustrationTransactions = element
                .Descendants("AsIllustrationTransaction")
                .Where(a => a.Element("IllustrationRequestGuid").Value == illustrationRequest.IllustrationRequestGuid)
                .ToList();

            illustrationRequest.IllustrationTransactions = new List<IllustrationTransactionDcl>();

            foreach (XElement illTransaction in illustrationTransactions)
            {
                // Transactions receive the request as their parent. Reports below are built
                // without it.
                illustrationRequest.IllustrationTransactions.Add(IllustrationTransactionDcl.BuildFromXml(illTransaction, illustrationRequest));
            }
        }

        internal static void BuildIllustrationReport(IllustrationRequestDcl illustrationRequest, XElement element)
        {
            List<XElement> illustrationReports = element
                .Descendants("AsIllustrationReport")
                .Where(a => a.Element("IllustrationRequestGuid").Value == illustrationRequest.IllustrationRequestGuid)
                .ToList();

            illustrationRequest.IllustrationReports = new List<IllustrationReportDcl>();

            foreach (XElement ill in illustrationReports)
            {
                illustrationRequest.IllustrationReports.Add(IllustrationReportDcl.BuildFromXml(ill));
            }
        }

        internal static void BuildIllustrationActivities(PolicyDcl policy, XElement element, string guid)
        {
            // Each run replaces policy.Activities, so the list holds only what the latest call
            // found. Activities are searched only inside AsActivityQuote elements, while their
            // fields are searched across the whole root by ActivityGuid.
            policy.Activities = new List<ActivityDcl>();

            List<XElement> activities = element
                .Descendants("AsActivityQuote").Descendants("AsActivity")
                .Where(a => a.Element("PolicyGuid").Value == guid)
                .ToList();

            foreach (XElement activity in activities)
            {
                ActivityDcl activityDcl = ActivityDcl.BuildFromXml(activity, policy);
                policy.Activities.Add(activityDcl);

                //Build Activity Fields
                List<XElement> activityFields = element
                    .Descendants("AsActivityField")
                    .Where(
                        a =>
                            a.Element("ActivityGuid").Value == activityDcl.ActivityGuid)
                    .ToList();

                activityDcl.Fields = new Dictionary<ActivityFieldPk, ActivityFieldDcl>();
                foreach (XElement activityField in activityFields)
                {
                    var af = ActivityFieldDcl.BuildFromXml(activityField);
                    activityDcl.Fields.Add(af.Key, af.Value);
                }
            }
        }

        internal static void BuildIllustrationRequests(PolicyDcl policy, XElement element, string guid)
        {
            // Each request must carry a PolicyGuid child. It is added to the policy before its
            // bases, transactions and reports are built, and those are matched by the request's
            // own guid.
            List<XElement> illustrationRequests = element
               .Descendants("AsIllustrationRequest")
               .Where(a => a.Element("PolicyGuid").Value == guid)
               .ToList();

            policy.IllustrationRequests = new List<IllustrationRequestDcl>();

            foreach (XElement illustrationRequest in illustrationRequests)
            {
                IllustrationRequestDcl illustrationRequestDcl = IllustrationRequestDcl.BuildFromXml(illustrationRequest, policy);

                policy.IllustrationRequests.Add(illustrationRequestDcl);

                BuildIllustrationBasis(illustrationRequestDcl, element);

                BuildIllustrationTransactions(illustrationRequestDcl, element);

                BuildIllustrationReport(illustrationRequestDcl, element);

                // Runs once for each illustration request, always with the policy guid. When there
                // are no matching requests, policy.Activities is never assigned by this code.
                BuildIllustrationActivities(policy, element, guid);
            }
        }
    }
}
