/*
 * Builds a TXLife-shaped illustration request by writing values from a portfolio, policy and
 * product model into an XDocument. Each public Fill method fills one region: the request header,
 * illustration dates, policy, policy product, parties for insureds and the agent, relations, base
 * coverages, coverage options with their term dates, the default request basis, the holding id and
 * interest-rate transactions. Most methods find a fixed path under /TXLife/TXLifeRequest and
 * return without changes when it is absent, so the document must already contain that skeleton.
 * Identifiers are built the same way in several places, so Party ids match Relation and
 * LifeParticipant references, and Holding ids match the request's PrimaryObjectID. Transaction
 * filling is passed on to an injected transaction request.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using FendeVan.Core.Engines.DefaultValues;
using FendeVan.Core.Engines.Illustration.Helpers;
using FendeVan.Core.Engines.Illustration.Requests.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Engines.Illustration.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using log4net;
using Microsoft.CSharp.RuntimeBinder;

namespace FendeVan.Core.Engines.Illustration.Requests
{
    using Coverage = Models.Coverage;
    using Insured = Models.Insured;

    // Bound as the base request only: it takes the illustration transaction request it also implements.
    [Bind(typeof(IBaseRequest))]
    public class BaseRequest : IBaseRequest, IllustrationTransactions.IIllustrationTransactionRequest
    {
        private readonly ITxLifeHelper _txLifeHelper;
        private readonly IIllustrationXmlHelper _illustrationXmlHelper;
        private readonly IDateTool _dateTool;
        private readonly IDefaultValuesFactory _defaultValuesFactory;
        private readonly IIllustrationRequestMapperHelper _requestHelper;
        /// <summary>
        /// Supplies the deterministic GUIDs written on insured and agent parties and the random
        /// UUIDs used for relation, request basis and rate transaction ids.
        /// </summary>
        private readonly Requests.Helpers.IGuidHelper _guidHelper;
        private readonly IIllustrationResourceTool _illustrationResourceTool;
        private readonly IAgeFromInsuredHelper _ageFromInsuredHelper;
        /// <summary>
        /// The two FillIllustrationTransactions methods forward to this instance, even though this
        /// class implements the same interface itself.
        /// </summary>
        private readonly IllustrationTransactions.IIllustrationTransactionRequest _illustrationTransactionRequest;
        private readonly IDateTimeHelper _dateTimeHelper;

        /// <summary>
        /// Fixed en-US culture for the commission override, so the decimal separator is a period
        /// whatever the thread culture is.
        /// </summary>
        private readonly CultureInfo _calcCultureInfo = new CultureInfo("en-US");

        /// <summary>
        /// Only stores dependencies and checks none of them; FillPolicy is the one place that tests
        /// a dependency, the defaults factory, for null.
        /// </summary>
        public BaseRequest(
            ITxLifeHelper txLifeHelper,
            IIllustrationXmlHelper illustrationIllustrationXmlHelper,
            IDateTool dateTool,
            IDefaultValuesFactory defaultValuesFactory,
            IIllustrationRequestMapperHelper requestHelper,
            Requests.Helpers.IGuidHelper guidHelper,
            IAgeFromInsuredHelper ageFromInsuredHelper,
            IllustrationTransactions.IIllustrationTransactionRequest illustrationTransactionRequest, 
            IIllustrationResourceTool illustrationResourceTool,
            IDateTimeHelper dateTimeHelper
            )
        {
            _txLifeHelper = txLifeHelper;
            _illustrationXmlHelper = illustrationIllustrationXmlHelper;
            _dateTool = dateTool;
            _defaultValuesFactory = defaultValuesFactory;
            _requestHelper = requestHelper;
            _guidHelper = guidHelper;
            _illustrationResourceTool = illustrationResourceTool;
            _ageFromInsuredHelper = ageFromInsuredHelper;
            _illustrationTransactionRequest = illustrationTransactionRequest;
            _requestHelper = requestHelper;
            _dateTimeHelper = dateTimeHelper;
        }

        /// <summary>
        /// Points the request's PrimaryObjectID at the holding. It uses the same "Holding" plus
        /// PolicyId identifier form as FillHolding and the relation OriginatingObjectID, so the
        /// reference resolves to the holding element.
        /// </summary>
        public void FillTxLifeRequest(XDocument request, Portfolio portfolioEntity, Policy policyEntity)
        {
            var requestResponseElement = _txLifeHelper.GetRequestResponseElement(request);
            var holdingElement = _txLifeHelper.GetHolding(request);

            requestResponseElement.SetAttributeValue("PrimaryObjectID", _illustrationXmlHelper.FormatIdentifier("Holding", policyEntity.PolicyId.ToString()));
            _illustrationXmlHelper.FillOrCreateChild(requestResponseElement, "PrimaryObjectType", "Holding").SetAttributeValue("tc", "4");
            // A null, empty or whitespace portfolio name is replaced by the resource tool's
            // default case name.
            _illustrationXmlHelper.FillOrCreateChild(holdingElement, "HoldingName", string.IsNullOrWhiteSpace(portfolioEntity.Name) ? _illustrationResourceTool.GetDefaultCaseName() : portfolioEntity.Name);
        }

        /// <summary>
        /// Sets the illustration window: StartDate is the issue date, and EndDate is the issue date
        /// plus the years between the highest base-coverage maturity age and the insureds' combined
        /// issue age.
        /// </summary>
        public void FillIllustrationRequest(XDocument request, Policy policyEntity, DateTime policyIssueDate, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod)
        {
            var illustrationRequestElement = request.XPathSelectElement("/TXLife/TXLifeRequest/IllustrationRequest");
            _illustrationXmlHelper.FillOrCreateChild(illustrationRequestElement, "StartDate", _txLifeHelper.FormatDate(policyIssueDate));
            // For each base coverage, finds the product entry with the same coverage product
            // identifier and takes its MaturityAge. The extra 0 lets Max return 0 when there are
            // no base coverages instead of throwing. Example: maturity ages 85 and 100 give 100.
            int maxCoverageIssueAge = policyEntity.Coverages.Where(c => c.ProductCode == CoverageProductCode.Base).Select(coverageEntity => policyProduct.LifeProduct.CoverageProductList.FirstOrDefault(cp => cp.CoverageProductIdentifier() == coverageEntity.CoverageProductIdentifier())).Select(coverageProduct => coverageProduct.MaturityAge).Concat(new[] { 0 }).Max();
            int maxInsuredIssueAge = _ageFromInsuredHelper.RetrieveIssueAgeFromInsuredsForIllustration(policyEntity.Coverages.ToList(), ageCalculationMethod);
            // Continuing the example, a combined issue age of 45 gives EndDate = issue date + (100
            // - 45) = 55 years later.
            _illustrationXmlHelper.FillOrCreateChild(illustrationRequestElement, "EndDate", _txLifeHelper.FormatDate(policyIssueDate.AddYears(maxCoverageIssueAge - maxInsuredIssueAge)));
        }

        /// <summary>
        /// Virtual, so derived requests can add to or replace the policy section. Writes product
        /// identity, extension flags, fee, commission override, dates, jurisdiction, product type
        /// and payment mode onto the existing Policy element.
        /// </summary>
        public virtual void FillPolicy(XDocument request, Portfolio portfolioEntity, Policy policyEntity, DateTime policyIssueDate, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod)
        {
            var policyElement = request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding/Policy");
            _illustrationXmlHelper.FillOrCreateChild(policyElement, "ProductCode", policyEntity.PolicyProductCode);
             
            // ProductVersionCode is written only when the product has a non-blank one; HeadOffice
            // below uses the same test, giving "1" when a version code exists and "0" otherwise.
            if (!string.IsNullOrWhiteSpace(policyProduct.ProductVersionCode))
            {
                _illustrationXmlHelper.FillOrCreateChild(policyElement, "ProductVersionCode", policyProduct.ProductVersionCode);
            }

            var oLifEExtension = _illustrationXmlHelper.GetOrCreateChild(policyElement, "OLifEExtension");
            _illustrationXmlHelper.FillOrCreateChild(oLifEExtension, "HeadOffice", !string.IsNullOrWhiteSpace(policyProduct.ProductVersionCode) ? "1" : "0");
            // Policy duration is the longest duration among the top-level base coverages (see
            // GetPolicyDuration).
            _illustrationXmlHelper.FillOrCreateChild(oLifEExtension, "PolicyDuration", GetPolicyDuration(policyEntity, policyProduct, ageCalculationMethod).ToString());
            _illustrationXmlHelper.FillOrCreateChild(policyElement, "PlanName", policyProduct.PlanName);
            _illustrationXmlHelper.FillOrCreateChild(policyElement, "ShortName", policyProduct.ShortName);

            // An explicit fee override on the policy wins. Otherwise the product default fee is
            // used. If the factory is null or returns no defaults, no PolFee element is written.
            if (policyEntity.OverridePolicyFee)
            {
                _illustrationXmlHelper.FillOrCreateChild(policyElement, "PolFee", _txLifeHelper.FormatAmount(policyEntity.PolicyFeeAmount));
            }
            else if (_defaultValuesFactory != null)
            {
                var policyDefaults = _defaultValuesFactory.GetDefaultValues(policyProduct);
                if (policyDefaults != null)
                {
                    _illustrationXmlHelper.FillOrCreateChild(policyElement, "PolFee", _txLifeHelper.FormatAmount(policyDefaults.DefaultPolicyFee));
                }
            }

            // The report whose ReportType is null is treated as the default report. Its
            // CommissionOverride is written in en-US format. No reports, no such report or a null
            // override all give "0".
            if (policyEntity.Reports != null && policyEntity.Reports.Any() && policyEntity.Reports.FirstOrDefault(r => r.ReportType == null) != null)
            {
                Report defaultReport = policyEntity.Reports.FirstOrDefault(r => r.ReportType == null);
                _illustrationXmlHelper.FillOrCreateChild(policyElement, "CommOverride", defaultReport.CommissionOverride != null ? defaultReport.CommissionOverride.Value.ToString(_calcCultureInfo) : "0");
            }
            else
            {
                _illustrationXmlHelper.FillOrCreateChild(policyElement, "CommOverride", "0");
            }

            // The policy's own effective date is used when set; otherwise the issue date is used.
            _illustrationXmlHelper.FillOrCreateChild(policyElement, "EffDate", policyEntity.EffectiveDate.HasValue ? _txLifeHelper.FormatDate(policyEntity.EffectiveDate.Value) : _txLifeHelper.FormatDate(policyIssueDate));

            if (!string.IsNullOrWhiteSpace(policyEntity.IssueStateCode))
            {
                // Searches the jurisdiction approvals of every coverage product for one whose
                // value equals the issue state code. Jurisdiction is written only when a match
                // exists, with the match's tc, or an empty tc if the match has none.
                var jurisdiction = policyProduct.LifeProduct.CoverageProductList.SelectMany(x => x.JurisdictionApprovalList).Select(cp => cp.Jurisdiction).ToList().FirstOrDefault(j => j.Value == policyEntity.IssueStateCode);
                if (jurisdiction != null)
                {
                    _illustrationXmlHelper.FillOrCreateChild(policyElement, "Jurisdiction", policyEntity.IssueStateCode).SetAttributeValue("tc", jurisdiction.Attributes.tc ?? string.Empty);
                }
            }

            _illustrationXmlHelper.FillOrCreateChild(policyElement, "IssueDate", _txLifeHelper.FormatDate(policyIssueDate));

            // ProductType is written only when the product type code carries a tc.
            if (policyProduct.PolicyProductTypeCode.Attributes.tc != null)
            {
                _illustrationXmlHelper.FillOrCreateChild(policyElement, "ProductType", policyProduct.PolicyProductTypeCode.Value).SetAttributeValue("tc", policyProduct.PolicyProductTypeCode.Attributes.tc.ToString());
            }

            // The payment mode enum name is written both as the element text and as its tc
            // attribute.
            _illustrationXmlHelper.FillOrCreateChild(policyElement, "PaymentMode", policyEntity.PaymentMode.ToString()).SetAttributeValue("tc", policyEntity.PaymentMode.ToString());
            // Keeps the internal policy id in the extension, alongside the formatted Holding id
            // used elsewhere.
            _illustrationXmlHelper.FillOrCreateChild(oLifEExtension, "FendeVanIllustrationID", policyEntity.PolicyId.ToString());
        }

        /// <summary>
        /// Top-level base coverages are those of type Coverage with product code Base and no
        /// parent. There must be at least one, because Max over an empty int sequence throws
        /// InvalidOperationException.
        /// </summary>
        private int GetPolicyDuration(Policy policyEntity, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod)
        {
            return policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.Coverage && c.ProductCode == CoverageProductCode.Base && c.ParentCoverage == null)
                .Select(coverage => GetCoverageDuration(coverage, policyProduct, ageCalculationMethod)).Max();
        }

        /// <summary>
        /// Unlike most methods here, this one creates OLifE and PolicyProduct when they are missing
        /// instead of returning early.
        /// </summary>
        public void FillPolicyProduct(XDocument request, PolicyProduct policyProduct)
        {
            var oLifE = _txLifeHelper.GetOrCreateOLifE(request);
            var policyProductElement = _illustrationXmlHelper.GetOrCreateChild(oLifE, "PolicyProduct");
            _illustrationXmlHelper.FillOrCreateChild(policyProductElement, "CarrierName", policyProduct.CarrierName);
        }

        /// <summary>
        /// Adds one Party under OLifE for each insured who has at least one insured coverage.
        /// Parties are ordered by InsuredId so the element order is stable between builds. Nothing
        /// is written when OLifE is absent.
        /// </summary>
        public void FillParties(XDocument request, Policy policyEntity, AgeCalculationMethod ageCalculationMethod)
        {
            var oLifEElement = request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE");

            if (oLifEElement == null)
            {
                return;
            }
            foreach (var insuredEntity in policyEntity.Insureds
                .Where(i => i.InsuredCoverages.Any())
                .OrderBy(i => i.InsuredId))
            {
                var partyElement = new XElement("Party");
                FillParty(partyElement, insuredEntity, ageCalculationMethod);
                oLifEElement.Add(partyElement);
            }
        }

        /// <summary>
        /// The party id uses the Insured type form with the invariant-culture InsuredId. Relation
        /// RelatedObjectID and LifeParticipant PartyID are built the same way, so the three stay in
        /// step.
        /// </summary>
        private void FillParty(XElement partyElement, Insured insuredEntity, AgeCalculationMethod ageCalculationMethod)
        {
            partyElement.SetAttributeValue("id",
                _illustrationXmlHelper.FormatIdentifier(typeof(Insured), insuredEntity.InsuredId.ToString(CultureInfo.InvariantCulture)));

            // The GUID comes from the helper's GetDeterministicGuid applied to the formatted party
            // identifier, not from a random UUID like relation ids.
            string deterministicGuid = _guidHelper.GetDeterministicGuid(_illustrationXmlHelper.FormatPartyIdentifier(insuredEntity));
            _illustrationXmlHelper.BuildXPathNodes(partyElement, "OLifEExtension/DeterministicGUID", deterministicGuid);

            _illustrationXmlHelper.FillOrCreateChild(partyElement, "PartyTypeCode", "Person").SetAttributeValue("tc", "1");

            var personElement = _illustrationXmlHelper.GetOrCreateChild(partyElement, "Person");

            // FullName is built from each non-blank name part, with a single space added only once
            // something is already in the builder. Example: no prefix, FirstName "First", LastName
            // "Last" gives "First Last" with no leading space.
            var fullNameStringBuilder = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(insuredEntity.Participant.Prefix))
            {
                // The prefix is written both as the element text and as its tc.
                _illustrationXmlHelper.FillOrCreateChild(personElement, "Prefix", insuredEntity.Participant.Prefix).SetAttributeValue("tc", insuredEntity.Participant.Prefix);
                fullNameStringBuilder.Append(insuredEntity.Participant.Prefix);
            }

            if (!string.IsNullOrWhiteSpace(insuredEntity.Participant.FirstName))
            {
                _illustrationXmlHelper.FillOrCreateChild(personElement, "FirstName", insuredEntity.Participant.FirstName);
                fullNameStringBuilder.AppendFormat("{0}{1}", fullNameStringBuilder.Length > 0 ? " " : string.Empty, insuredEntity.Participant.FirstName);
            }

            if (!string.IsNullOrWhiteSpace(insuredEntity.Participant.MiddleName))
            {
                _illustrationXmlHelper.FillOrCreateChild(personElement, "MiddleName", insuredEntity.Participant.MiddleName);
                fullNameStringBuilder.AppendFormat("{0}{1}", fullNameStringBuilder.Length > 0 ? " " : string.Empty, insuredEntity.Participant.MiddleName);
            }

            if (!string.IsNullOrWhiteSpace(insuredEntity.Participant.LastName))
            {
                _illustrationXmlHelper.FillOrCreateChild(personElement, "LastName", insuredEntity.Participant.LastName);
                fullNameStringBuilder.AppendFormat("{0}{1}", fullNameStringBuilder.Length > 0 ? " " : string.Empty, insuredEntity.Participant.LastName);
            }

            if (!string.IsNullOrWhiteSpace(insuredEntity.Participant.Suffix))
            {
                _illustrationXmlHelper.FillOrCreateChild(personElement, "Suffix", insuredEntity.Participant.Suffix).SetAttributeValue("tc", insuredEntity.Participant.Suffix);
                fullNameStringBuilder.AppendFormat("{0}{1}", fullNameStringBuilder.Length > 0 ? " " : string.Empty, insuredEntity.Participant.Suffix);
            }
            // FullName goes on the Party element, not on Person.
            _illustrationXmlHelper.FillOrCreateChild(partyElement, "FullName", fullNameStringBuilder.ToString());

            // "M" maps to tc 1 and "F" to tc 2. Any other value, including null, writes no Gender
            // element.
            switch (insuredEntity.Participant.Gender)
            {
                case "M":
                    _illustrationXmlHelper.FillOrCreateChild(personElement, "Gender", insuredEntity.Participant.Gender).SetAttributeValue("tc", "1");
                    break;
                case "F":
                    _illustrationXmlHelper.FillOrCreateChild(personElement, "Gender", insuredEntity.Participant.Gender).SetAttributeValue("tc", "2");
                    break;
            }

            // With a known birth date, ActualAge is computed as of now by the ActualAge extension,
            // and a null result becomes 0. Without one, the stored Age is written; a null Age
            // becomes an empty string through Nullable.ToString.
            if (insuredEntity.Participant.HasDateOfBirth && insuredEntity.Participant.DateOfBirth.HasValue)
            {
                _illustrationXmlHelper.FillOrCreateChild(personElement, "BirthDate", _txLifeHelper.FormatDate(insuredEntity.Participant.DateOfBirth.Value));
                _illustrationXmlHelper.FillOrCreateChild(personElement, "ActualAge", insuredEntity.ActualAge(_dateTool, _dateTimeHelper.GetNow()).GetValueOrDefault().ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                _illustrationXmlHelper.FillOrCreateChild(personElement, "ActualAge", insuredEntity.Participant.Age.ToString());
            }

            // Age is the retained age under the chosen calculation method, written separately from
            // ActualAge.
            _illustrationXmlHelper.FillOrCreateChild(personElement, "Age", insuredEntity.RetainedAge(ageCalculationMethod).ToString(CultureInfo.InvariantCulture));

            _illustrationXmlHelper.BuildXPathNodes(partyElement, "OLifEExtension/FendeVanInsuredID", insuredEntity.InsuredId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Adds a Party for the agent directly under OLifE. A null agent writes nothing.
        /// </summary>
        public void FillAgentInfo(XDocument request, Agent agentEntity)
        {
            var requestResponseElement = request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE");

            if (agentEntity == null) return;

            var partyElement = new XElement("Party");

            partyElement.SetAttributeValue("id",
                _illustrationXmlHelper.FormatIdentifier(typeof(Agent), agentEntity.AgentId.ToString(CultureInfo.InvariantCulture)));

            string deterministicGuid = _guidHelper.GetDeterministicGuid(_illustrationXmlHelper.FormatAgentIdentifier(agentEntity));
            _illustrationXmlHelper.BuildXPathNodes(partyElement, "OLifEExtension/DeterministicGUID", deterministicGuid);


            // Name and email nodes are created only for non-blank values; BuildXPathNodes creates
            // the nested path elements as needed.
            if (!string.IsNullOrWhiteSpace(agentEntity.FirstName))
            {
                _illustrationXmlHelper.BuildXPathNodes(partyElement, "Person/FirstName").SetValue(agentEntity.FirstName);
            }
            if (!string.IsNullOrWhiteSpace(agentEntity.LastName))
            {
                _illustrationXmlHelper.BuildXPathNodes(partyElement, "Person/LastName").SetValue(agentEntity.LastName);
            }
            if (!string.IsNullOrWhiteSpace(agentEntity.Email))
            {
                _illustrationXmlHelper.BuildXPathNodes(partyElement, "EMailAddress/AddrLine").SetValue(agentEntity.Email);
            }

            // The agent id doubles as the carrier appointment producer id, and a null company name
            // is written as an empty carrier name.
            _illustrationXmlHelper.BuildXPathNodes(partyElement, "Producer/CarrierAppointment/CompanyProducerID").SetValue(agentEntity.AgentId);
            _illustrationXmlHelper.BuildXPathNodes(partyElement, "Producer/CarrierAppointment/CarrierName").SetValue(agentEntity.CompanyName ?? string.Empty);
            _illustrationXmlHelper.BuildXPathNodes(partyElement, "OLifEExtension/FendeVanAgentID", agentEntity.AgentId.ToString(CultureInfo.InvariantCulture));

            requestResponseElement.Add(partyElement);
        }

        /// <summary>
        /// Combines two ages: the youngest insured on single-life coverages and the oldest insured
        /// on all other coverages. A 0 on either side is read as "none", so the other side is
        /// returned. When both are non-zero, the smaller wins. Example: single-life ages 30 and 45
        /// give 30; joint ages 50 and 55 give 55; the result is 30.
        /// </summary>
        public int RetrieveIssueAgeFromInsuredsForIllustration(List<Models.Coverage> coverages, AgeCalculationMethod ageCalculationMethod)
        {
            var minIssueAgeSingleLives = RetrieveMinIssueAgeFromInsureds(coverages.Where(ic => ic.CoverageLivesType == CoverageLivesType.Single).SelectMany(c => c.InsuredCoverages), ageCalculationMethod);
            var maxIssueAgeNotSingleLives = RetrieveIssueAgeFromInsureds(coverages.Where(ic => !(ic.CoverageLivesType == CoverageLivesType.Single)).SelectMany(c => c.InsuredCoverages), ageCalculationMethod);

            if (minIssueAgeSingleLives == 0 && maxIssueAgeNotSingleLives == 0)
                return 0;
            if (minIssueAgeSingleLives == 0)
                return maxIssueAgeNotSingleLives;
            if (maxIssueAgeNotSingleLives == 0)
                return minIssueAgeSingleLives;

            // On a tie both values are equal, so returning the joint-life value gives the same
            // number.
            if (minIssueAgeSingleLives >= maxIssueAgeNotSingleLives)
            {
                return maxIssueAgeNotSingleLives;
            }
            return minIssueAgeSingleLives;
        }

        /// <summary>
        /// Writes one Relation from the holding to each insured party, ordered by InsuredId, and
        /// then one from the holding to the portfolio's agent. Policy.Portfolio must be non-null
        /// here.
        /// </summary>
        public void FillRelations(XDocument request, Policy policyEntity)
        {
            var oLifEElement = request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE");

            if (oLifEElement == null)
            {
                return;
            }

            foreach (var insuredEntity in policyEntity.Insureds.OrderBy(i => i.InsuredId))
            {
                var relationElement = new XElement("Relation");
                FillInsuredPartyRelation(relationElement, insuredEntity, policyEntity, RelationObjectType.Holding, RelationObjectType.Party);
                oLifEElement.Add(relationElement);
            }

            var agentRelationElement = new XElement("Relation");
            FillAgentPartyRelation(agentRelationElement, policyEntity.Portfolio.Agent, policyEntity, RelationObjectType.Holding, RelationObjectType.Party);
            oLifEElement.Add(agentRelationElement);
        }

        /// <summary>
        /// The relation id is a new random UUID on every call, so relation ids differ between
        /// builds of the same policy. The party ids, by contrast, are stable.
        /// </summary>
        private void FillInsuredPartyRelation(XElement relationElement, Insured insuredEntity, Policy policyEntity, RelationObjectType originatingObjectType, RelationObjectType relatedObjectType)
              {
          relationElement.SetAttributeValue("id",
            _illustrationXmlHelper.FormatIdentifier("Relation", _guidHelper.RandomUuid()));
          relationElement.SetAttributeValue("OriginatingObjectID",
            _illustrationXmlHelper.FormatIdentifier("Holding", policyEntity.PolicyId.ToString(CultureInfo.InvariantCulture)));
          relationElement.SetAttributeValue("RelatedObjectID",
            _illustrationXmlHelper.FormatIdentifier(typeof(Insured), insuredEntity.InsuredId.ToString(CultureInfo.InvariantCulture)));

          // Each object type is written with its enum name as text and its integer value as the
          // tc.
          _illustrationXmlHelper.FillOrCreateChild(relationElement, "OriginatingObjectType", originatingObjectType.ToString())
            .SetAttributeValue("tc", ((int)originatingObjectType).ToString(CultureInfo.InvariantCulture));
          _illustrationXmlHelper.FillOrCreateChild(relationElement, "RelatedObjectType", relatedObjectType.ToString())
            .SetAttributeValue("tc", ((int)relatedObjectType).ToString(CultureInfo.InvariantCulture));

          // Determine the insured relation role
          var insuredRelationRole = RelationRoleCode.Insured;
          // Owner is used only when IsOwner is true; a null or false value leaves the role as
          // Insured.
          if (insuredEntity.IsOwner != null)
          {
            if (insuredEntity.IsOwner.Value)
            {
              insuredRelationRole = RelationRoleCode.Owner;
            }
          }

          _illustrationXmlHelper.FillOrCreateChild(relationElement, "RelationRoleCode", insuredRelationRole.ToString())
            .SetAttributeValue("tc", ((int)insuredRelationRole).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Same layout as the insured relation, except the related id uses the Agent form and the
        /// role is always PrimaryAgent.
        /// </summary>
        private void FillAgentPartyRelation(XElement relationElement, Agent agentEntity, Policy policyEntity, RelationObjectType originatingObjectType, RelationObjectType relatedObjectType)
        {
          if (agentEntity == null) return;

          relationElement.SetAttributeValue("id",
            _illustrationXmlHelper.FormatIdentifier("Relation", _guidHelper.RandomUuid()));
          relationElement.SetAttributeValue("OriginatingObjectID",
            _illustrationXmlHelper.FormatIdentifier("Holding", policyEntity.PolicyId.ToString(CultureInfo.InvariantCulture)));
          relationElement.SetAttributeValue("RelatedObjectID",
            _illustrationXmlHelper.FormatIdentifier(typeof(Agent), agentEntity.AgentId.ToString(CultureInfo.InvariantCulture)));

          _illustrationXmlHelper.FillOrCreateChild(relationElement, "OriginatingObjectType", originatingObjectType.ToString())
            .SetAttributeValue("tc", ((int)originatingObjectType).ToString(CultureInfo.InvariantCulture));
          _illustrationXmlHelper.FillOrCreateChild(relationElement, "RelatedObjectType", relatedObjectType.ToString())
            .SetAttributeValue("tc", ((int)relatedObjectType).ToString(CultureInfo.InvariantCulture));

          // Determine the agent relation role
          RelationRoleCode agentRelationRole = RelationRoleCode.PrimaryAgent;

          _illustrationXmlHelper.FillOrCreateChild(relationElement, "RelationRoleCode", agentRelationRole.ToString())
            .SetAttributeValue("tc", ((int)agentRelationRole).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Virtual. Adds a Coverage under Life for each top-level base coverage, ordered by
        /// CoverageId. Coverages whose product entry is not found in the product's coverage list
        /// are skipped without notice. Nothing is written when Life is absent.
        /// </summary>
        public virtual void FillCoverages(XDocument request, Policy policyEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod)
        {
            var lifeElement = request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life");
            if (lifeElement == null)
            {
                return;
            }
            foreach (var coverageEntity in policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.Coverage && c.ProductCode == CoverageProductCode.Base && c.ParentCoverage == null).OrderBy(c => c.CoverageId))
            {
                var coverageProduct = policyProduct.LifeProduct.CoverageProductList.AsQueryable().FilterByCoverageUniqueIdentifier(coverageEntity.CoverageProductIdentifier()).FirstOrDefault();
                if (coverageProduct != null)
                {
                    var coverageElement = new XElement("Coverage");
                    FillCoverage(coverageElement, coverageEntity, coverageProduct, policyProduct, policyIssueDate, ageCalculationMethod);
                    lifeElement.Add(coverageElement);
                }
            }
        }

        /// <summary>
        /// Fills one base coverage element: identity, product names, type codes, lives type, dates,
        /// face amount, life participants and extension values.
        /// </summary>
        public void FillCoverage(XElement coverageElement, Models.Coverage coverageEntity, CoverageProduct coverageProduct, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod)
        {
            coverageElement.SetAttributeValue("id",
                _illustrationXmlHelper.FormatIdentifier(typeof(Models.Coverage),
                    coverageEntity.CoverageId.ToString(CultureInfo.InvariantCulture)));
            // A Base product code is written as the fixed string "04"; any other code is written
            // as its enum integer.
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "ProductCode", (coverageProduct.ProductCode == CoverageProductCode.Base) ? "04" : ((int)coverageProduct.ProductCode).ToString());
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "ShortName", coverageProduct.ShortName);

            // LevelTermPeriod and InitialGuaranteedPremiumPeriod are optional and are written only
            // when set.
            if (coverageEntity.LevelTermPeriod.HasValue)
                _illustrationXmlHelper.FillOrCreateChild(coverageElement, "InitialPremRenewYrs", coverageEntity.LevelTermPeriod.Value.ToString());

            if (coverageEntity.InitialGuaranteedPremiumPeriod.HasValue)
                _illustrationXmlHelper.FillOrCreateChild(coverageElement, "GuarInitRenewYrs", coverageEntity.InitialGuaranteedPremiumPeriod.Value.ToString());
                    
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "PlanName", policyProduct.PlanName);
            // MarketingName is always written as empty.
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "MarketingName", string.Empty);

            // LifeCovTypeCode and IndicatorCode carry only a tc, with empty text, and are written
            // only when the product supplies that tc.
            if (coverageProduct.LifeCovTypeCode.Attributes.tc != null)
            {
                _illustrationXmlHelper.FillOrCreateChild(coverageElement, "LifeCovTypeCode", "").SetAttributeValue("tc", coverageProduct.LifeCovTypeCode.Attributes.tc.ToString());
            }

            if (coverageProduct.IndicatorCode.Attributes.tc != null)
            {
                _illustrationXmlHelper.FillOrCreateChild(coverageElement, "IndicatorCode", "").SetAttributeValue("tc", coverageProduct.IndicatorCode.Attributes.tc.ToString());
            }

            // The first call writes the lives-type integer as the tc. The second targets the same
            // child name and sets its text to the enum name.
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "LivesType", "").SetAttributeValue("tc", (int)coverageEntity.CoverageLivesType);
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "LivesType", "").SetValue(coverageEntity.CoverageLivesType.ToString());
            // Coverage EffDate is always the issue date, even when the policy has its own
            // EffectiveDate.
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "EffDate", _txLifeHelper.FormatDate(policyIssueDate));

            // Term date equals the issue date plus the number of years GetCoverageDuration returns
            // for the same coverage.
            var termDate = GetTermDateForCoverage(coverageEntity, policyProduct, policyIssueDate, ageCalculationMethod);
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "TermDate", _txLifeHelper.FormatDate(termDate));

            // Uses the first FaceAmount / FaceAmountSpecified transaction. No transaction, or one
            // without an amount, writes no InitCovAmt.
            var financialTransaction = coverageEntity.Transactions.AsQueryable().FindBy(TransactionType.FaceAmount, TransactionSubType.FaceAmountSpecified).FirstOrDefault();
            if (financialTransaction != null)
            {
                if (financialTransaction.Amount.HasValue)
                {
                    _illustrationXmlHelper.FillOrCreateChild(coverageElement, "InitCovAmt", _txLifeHelper.FormatAmount(financialTransaction.Amount.Value));
                }
            }

            FillLifeParticipants(coverageElement, coverageEntity, ageCalculationMethod);

            var oLifEExtension = _illustrationXmlHelper.GetOrCreateChild(coverageElement, "OLifEExtension");
            _illustrationXmlHelper.FillOrCreateChild(oLifEExtension, "CoverageDuration", GetCoverageDuration(coverageEntity, policyProduct, ageCalculationMethod).ToString());
            _illustrationXmlHelper.FillOrCreateChild(oLifEExtension, "FendeVanCoverageID", coverageEntity.CoverageId.ToString());
        }

        /// <summary>
        /// With early termination and a set CoverageDuration, the term is issue date + duration.
        /// Otherwise it is issue date + (product maturity age - oldest insured's issue age). Early
        /// termination without a duration falls through to the maturity rule. Example: maturity
        /// 100, oldest insured 40, term date 60 years after issue.
        /// </summary>
        public DateTime GetTermDateForCoverage(Models.Coverage coverageEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod)
        {
            if (coverageEntity.EarlyCoverageTermination)
            {
                if (coverageEntity.CoverageDuration.HasValue)
                {
                    return policyIssueDate.AddYears(coverageEntity.CoverageDuration.Value);
                }
            }
            // The coverage's product must be present in the list, since its MaturityAge is read
            // without a null check.
            var coverageProduct = policyProduct.LifeProduct.CoverageProductList.AsQueryable().FilterByCoverageUniqueIdentifier(coverageEntity.CoverageProductIdentifier()).FirstOrDefault();
            var issueAgeFromInsuredsForCoverage = _ageFromInsuredHelper.RetrieveIssueAgeFromInsureds(coverageEntity.InsuredCoverages, ageCalculationMethod);
            return policyIssueDate.AddYears(coverageProduct.MaturityAge - issueAgeFromInsuredsForCoverage);
        }

        /// <summary>
        /// With a birth date, the age is computed by the date tool under the calculation method as
        /// of now. Otherwise the stored Age is used. HasDateOfBirth must go with a DateOfBirth
        /// value, and its absence with an Age value, because both are read through Value.
        /// </summary>
        public int RetrieveIssueAgeFromInsured(Insured insuredEntity, AgeCalculationMethod ageCalculationMethod)
        {
            if (insuredEntity.Participant.HasDateOfBirth)
            {
                return _dateTool.GetAge(ageCalculationMethod, insuredEntity.Participant.DateOfBirth.Value, _dateTimeHelper.GetNow());
            }
            return insuredEntity.Participant.Age.Value;
        }

        /// <summary>
        /// Returns the highest issue age among the insured coverages' insureds, starting from 0, so
        /// an empty sequence gives 0.
        /// </summary>
        public int RetrieveIssueAgeFromInsureds(IEnumerable<InsuredCoverage> insuredCoverages, AgeCalculationMethod ageCalculationMethod)
        {
            int maxIssueAge = 0;
            foreach (var insuredCoverage in insuredCoverages)
            {
                int issueAgeFromInsured = RetrieveIssueAgeFromInsured(insuredCoverage.Insured, ageCalculationMethod);
                if (maxIssueAge < issueAgeFromInsured)
                {
                    maxIssueAge = issueAgeFromInsured;
                }
            }

            return maxIssueAge;
        }

        /// <summary>
        /// 0 marks "no age yet", so the first age always replaces it. Example: ages 40 then 35 give
        /// 40, then 35. An empty sequence gives 0.
        /// </summary>
        public int RetrieveMinIssueAgeFromInsureds(IEnumerable<InsuredCoverage> insuredCoverages, AgeCalculationMethod ageCalculationMethod)
        {
            int minIssueAge = 0;
            foreach (var insuredCoverage in insuredCoverages)
            {
                int issueAgeFromInsured = RetrieveIssueAgeFromInsured(insuredCoverage.Insured, ageCalculationMethod);
                if (minIssueAge == 0 || minIssueAge > issueAgeFromInsured)
                {
                    minIssueAge = issueAgeFromInsured;
                }
            }
            return minIssueAge;
        }

        /// <summary>
        /// Appends one LifeParticipant per insured coverage, in the collection's order, through the
        /// helper's AppendChild.
        /// </summary>
        public void FillLifeParticipants(XElement coverageElement, Coverage coverageEntity, AgeCalculationMethod ageCalculationMethod)
        {
            foreach (InsuredCoverage insuredCoverageEntity in coverageEntity.InsuredCoverages)
            {
                var lifeParticipantElement = new XElement("LifeParticipant");
                FillLifeParticipant(lifeParticipantElement, insuredCoverageEntity.Insured, ageCalculationMethod);
                _illustrationXmlHelper.AppendChild(coverageElement, lifeParticipantElement);
            }
        }

        /// <summary>
        /// PartyID uses the same Insured identifier form as the Party id from FillParty, linking
        /// the participant to its party. The role is always Other.
        /// </summary>
        protected void FillLifeParticipant(XElement lifeParticipant, Insured insuredEntity, AgeCalculationMethod ageCalculationMethod)
        {
            lifeParticipant.SetAttributeValue("PartyID",
                _illustrationXmlHelper.FormatIdentifier(typeof(Insured), insuredEntity.InsuredId.ToString(CultureInfo.InvariantCulture)));

            _illustrationXmlHelper.FillOrCreateChild(lifeParticipant, "LifeParticipantRoleCode", ParticipantRoleCode.Other.ToString()).SetAttributeValue("tc", ((int)ParticipantRoleCode.Other).ToString(CultureInfo.InvariantCulture));
            _illustrationXmlHelper.FillOrCreateChild(lifeParticipant, "ParticipantName",
                String.Format("{0} {1}", insuredEntity.Participant.FirstName, insuredEntity.Participant.LastName));
            // A null prefix or suffix becomes an empty string; first and last names are inserted
            // as they are.
            _illustrationXmlHelper.FillOrCreateChild(lifeParticipant, "ParticipantFullName",
                String.Format("{0}{1} {2}{3}", insuredEntity.Participant.Prefix ?? string.Empty, insuredEntity.Participant.FirstName, insuredEntity.Participant.LastName, insuredEntity.Participant.Suffix ?? string.Empty));
            // IssueAge is the retained age under the calculation method, the same value FillParty
            // writes as the party's Age.
            _illustrationXmlHelper.FillOrCreateChild(lifeParticipant, "IssueAge", insuredEntity.RetainedAge(ageCalculationMethod).ToString(CultureInfo.InvariantCulture));

            // Same gender mapping as FillParty: "M" gives tc 1, "F" gives tc 2, anything else
            // writes nothing.
            switch (insuredEntity.Participant.Gender)
            {
                case "M":
                    _illustrationXmlHelper.FillOrCreateChild(lifeParticipant, "IssueGender", insuredEntity.Participant.Gender).SetAttributeValue("tc", "1");
                    break;
                case "F":
                    _illustrationXmlHelper.FillOrCreateChild(lifeParticipant, "IssueGender", insuredEntity.Participant.Gender).SetAttributeValue("tc", "2");
                    break;
            }

            // TobaccoUse true gives "Smoker" with tc 2; false gives "NonSmoker" with tc 1.
            _illustrationXmlHelper
                .FillOrCreateChild(lifeParticipant, "TobaccoPremiumBasis",
                                    (insuredEntity.TobaccoUse) ? "Smoker" : "NonSmoker")
                .SetAttributeValue("tc",
                                    (insuredEntity.TobaccoUse) ? "2" : "1");

            // The text is UwClass.ToString(), which is empty when null. The tc is the enum's
            // integer, which is 0 when UwClass is null because GetValueOrDefault returns the
            // default enum value.
            _illustrationXmlHelper
                .FillOrCreateChild(lifeParticipant,
                                "UnderwritingClass",
                                insuredEntity.UwClass.ToString())
                .SetAttributeValue("tc", ((int) insuredEntity.UwClass.GetValueOrDefault()).ToString());

            _illustrationXmlHelper.BuildXPathNodes(lifeParticipant, "OLifEExtension/FendeVanInsuredID", insuredEntity.InsuredId.ToString(CultureInfo.InvariantCulture));

            // Flat extras come last, after the extension node.
            FillParticipantFlatExtras(lifeParticipant, insuredEntity);
        }

        /// <summary>
        /// PermTableRating is always written. Flat extra amounts are added only when the insured
        /// has a rating.
        /// </summary>
        private void FillParticipantFlatExtras(XElement lifeParticipant, Insured insuredEntity)
        {
            _illustrationXmlHelper.FillOrCreateChild(lifeParticipant, "PermTableRating", insuredEntity.PermTableRating.ToString()).SetAttributeValue("tc", int.MaxValue.ToString(CultureInfo.InvariantCulture)); // TC is for validation to know that the data is not missing intentionally.

            if (!insuredEntity.InsuredHasRating)
            {
                return;
            }

            // A permanent flat extra is written whenever it has a value, including 0.
            if (insuredEntity.PermFlatExtra.HasValue)
            {
                _illustrationXmlHelper.FillOrCreateChild(lifeParticipant, "PermFlatExtraAmt", _txLifeHelper.FormatAmount(insuredEntity.PermFlatExtra.Value));
            }

            // A temporary flat extra is written only when it is above 0, and its duration only
            // together with it.
            if (insuredEntity.TempFlatExtra.HasValue && insuredEntity.TempFlatExtra.Value > 0m)
            {
                _illustrationXmlHelper.FillOrCreateChild(lifeParticipant, "TempFlatExtraAmt", _txLifeHelper.FormatAmount(insuredEntity.TempFlatExtra.Value));
                if (insuredEntity.TempFlatExtraDuration != null)
                    _illustrationXmlHelper.FillOrCreateChild(lifeParticipant, "TempFlatExtraDuration", insuredEntity.TempFlatExtraDuration.Value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Gives the coverage duration in years, using the same two rules as
        /// GetTermDateForCoverage. Example: maturity age 95 and oldest insured 35 give 60.
        /// </summary>
        public int GetCoverageDuration(Models.Coverage coverageEntity, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod)
        {
            if (coverageEntity.EarlyCoverageTermination)
            {
                if (coverageEntity.CoverageDuration.HasValue)
                {
                    return coverageEntity.CoverageDuration.Value;
                }
            }
            var coverageProduct = policyProduct.LifeProduct.CoverageProductList.AsQueryable().FilterByCoverageUniqueIdentifier(coverageEntity.CoverageProductIdentifier()).FirstOrDefault();
            var issueAgeFromInsuredsForCoverage = _ageFromInsuredHelper.RetrieveIssueAgeFromInsureds(coverageEntity.InsuredCoverages, ageCalculationMethod);
            return coverageProduct.MaturityAge - issueAgeFromInsuredsForCoverage;
        }

        /// <summary>
        /// A single random identifier links the two elements: it is the IllustrationRequest's
        /// AnchorBasisID and the new RequestBasis id. Each call adds another RequestBasis and moves
        /// the anchor to it.
        /// </summary>
        public void FillDefaultRequestBasis(XDocument request)
        {
            var illustrationRequestElement = request.XPathSelectElement("/TXLife/TXLifeRequest/IllustrationRequest");

            if (illustrationRequestElement == null)
            {
                return;
            }

            var defaultRequestBasis = _illustrationXmlHelper.FormatIdentifier("RequestBasis", _guidHelper.RandomUuid());
            illustrationRequestElement.SetAttributeValue("AnchorBasisID", defaultRequestBasis);

            var requestBasisElement = new XElement("RequestBasis");
            requestBasisElement.SetAttributeValue("id", defaultRequestBasis);
            _illustrationXmlHelper.BuildXPathNodes(requestBasisElement, "BasisName", "BaseScenario");
            illustrationRequestElement.Add(requestBasisElement);
        }

        /// <summary>
        /// Writes the same "Holding" plus PolicyId identifier that FillTxLifeRequest and the
        /// relations reference.
        /// </summary>
        public void FillHolding(XDocument request, Policy policyEntity)
        {
            var holdingElement = request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding");

            if (holdingElement == null)
            {
                return;
            }

            holdingElement.SetAttributeValue("id", _illustrationXmlHelper.FormatIdentifier("Holding", policyEntity.PolicyId.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Virtual. Adds a Coverage under Life for each coverage option, meaning a CovOption
        /// coverage that has a parent coverage or is PartnerProtection.
        /// </summary>
        public virtual void FillCovOptions(XDocument request, Policy policyEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod)
        {
            var lifeElement = request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life");

            if (lifeElement == null)
            {
                return;
            }

            var coverageCovOptionEntities = policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.CovOption && (c.ParentCoverageId != null || c.ProductCode == CoverageProductCode.PartnerProtection));

            // The first report's language decides the label language. With no report, or one
            // without a language, the language comes from the current culture.
            var report = policyEntity.Reports.FirstOrDefault();

            Language language;
            if (report == null ||
                report.Language.HasValue == false)
                language = ReportLanguageHelper.GetLanguageFromCulture();
            else
            {
                // The report has a language, use it.
                language = report.Language.Value;
            }

            // Options are ordered by their label in that language, so the element order follows
            // the labels. Each option's product is searched across the option lists of every
            // coverage product; options with no match are skipped.
            foreach (var coverageEntity in coverageCovOptionEntities.OrderBy(c => _requestHelper.GetOptionalBenefitLabelFromCoverageProductCode(c.ProductCode, language)))
            {
                var covOptionProduct = policyProduct.LifeProduct.CoverageProductList.SelectMany(x => x.CovOptionProductList).AsQueryable().FilterByCovOptionProductUniqueIdentifier(coverageEntity.CovOptionProductIdentifier()).FirstOrDefault();
                if (covOptionProduct != null)
                {
                    var coverageElement = new XElement("Coverage");
                    FillCovOption(coverageElement, coverageEntity, covOptionProduct, policyProduct, policyIssueDate, ageCalculationMethod);
                    lifeElement.Add(coverageElement);
                }
            }
        }

        /// <summary>
        /// Fills one coverage option element in the same layout as a base coverage, with
        /// option-specific type code, term date, amount and table rating.
        /// </summary>
        private void FillCovOption(XElement coverageElement, Coverage coverageEntity, CovOptionProduct covOptionProduct, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod)
        {
            coverageElement.SetAttributeValue("id",
                _illustrationXmlHelper.FormatIdentifier(typeof(Coverage),
                    coverageEntity.CoverageId.ToString(CultureInfo.InvariantCulture)));

            /* Product name */
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "ProductCode", ((int)covOptionProduct.ProductCode).ToString(CultureInfo.InvariantCulture));
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "ShortName", covOptionProduct.ShortName);
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "PlanName", policyProduct.PlanName);
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "MarketingName", string.Empty);

            // LifeCovOptTypeCode is written, with a tc only, when the product supplies one.
            if (covOptionProduct.LifeCovOptTypeCode.Attributes.tc != null)
            {
                _illustrationXmlHelper.FillOrCreateChild(coverageElement, "LifeCovOptTypeCode", "").SetAttributeValue("tc", covOptionProduct.LifeCovOptTypeCode.Attributes.tc.ToString());
            }

            /* Product properties */
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "LivesType", "").SetAttributeValue("tc", (int)coverageEntity.CoverageLivesType);
            // Sets the text of the LivesType element whose tc was just written to the enum name.
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "LivesType", "").SetValue(coverageEntity.CoverageLivesType.ToString());
            _illustrationXmlHelper.FillOrCreateChild(coverageElement, "EffDate", _txLifeHelper.FormatDate(policyIssueDate));

            // The term date is written under the default "TermDate" element name.
            FillTermDateForCovOption(coverageElement, coverageEntity, covOptionProduct, policyProduct, policyIssueDate, ageCalculationMethod);

            // Uses the first CovOption transaction; no transaction or no amount writes no
            // InitCovAmt.
            var financialTransaction = coverageEntity.Transactions.AsQueryable().FindBy(TransactionType.CovOption).FirstOrDefault();

            if (financialTransaction != null)
            {
                if (financialTransaction.Amount.HasValue)
                {
                    _illustrationXmlHelper.FillOrCreateChild(coverageElement, "InitCovAmt", _txLifeHelper.FormatAmount(financialTransaction.Amount.Value));
                }
            }

            // Ratings 1 to 4 give 100 + 50 × rating: 1 gives 150, 2 gives 200, 3 gives 250, 4
            // gives 300. Any other rating, or none, gives 100.
            if (coverageEntity.PermTableRating.HasValue)
            {
                switch (coverageEntity.PermTableRating.Value)
                {
                    case 1:
                        _illustrationXmlHelper.FillOrCreateChild(coverageElement, "PermTableRating", "150").SetAttributeValue("tc", int.MaxValue.ToString(CultureInfo.InvariantCulture)); // TC is for validation to know that the data is not missing intentionally.
                        break;
                    case 2:
                        _illustrationXmlHelper.FillOrCreateChild(coverageElement, "PermTableRating", "200").SetAttributeValue("tc", int.MaxValue.ToString(CultureInfo.InvariantCulture)); // TC is for validation to know that the data is not missing intentionally.
                        break;
                    case 3:
                        _illustrationXmlHelper.FillOrCreateChild(coverageElement, "PermTableRating", "250").SetAttributeValue("tc", int.MaxValue.ToString(CultureInfo.InvariantCulture)); // TC is for validation to know that the data is not missing intentionally.
                        break;
                    case 4:
                        _illustrationXmlHelper.FillOrCreateChild(coverageElement, "PermTableRating", "300").SetAttributeValue("tc", int.MaxValue.ToString(CultureInfo.InvariantCulture)); // TC is for validation to know that the data is not missing intentionally.
                        break;
                    default:
                        _illustrationXmlHelper.FillOrCreateChild(coverageElement, "PermTableRating", "100").SetAttributeValue("tc", int.MaxValue.ToString(CultureInfo.InvariantCulture)); // TC is for validation to know that the data is not missing intentionally.
                        break;
                }
            }
            else
            {
                _illustrationXmlHelper.FillOrCreateChild(coverageElement, "PermTableRating", "100").SetAttributeValue("tc", int.MaxValue.ToString(CultureInfo.InvariantCulture)); // TC is for validation to know that the data is not missing intentionally.
            }

            /* Illustration data */
            _illustrationXmlHelper.BuildXPathNodes(coverageElement, "OLifEExtension/FendeVanCoverageID", coverageEntity.CoverageId.ToString());

            // Life participants are added after the extension node, so they come after it in the
            // option element.
            FillLifeParticipants(coverageElement, coverageEntity, ageCalculationMethod);
        }

        /// <summary>
        /// Computes and writes an option's term date. paramName lets a caller write the same date
        /// under a different element name. PartnerProtection uses age 70 against every
        /// Coverage-type insured in the policy. Other options use a per-product rule against the
        /// option's own insureds, capped by the base coverages of the option's first insured.
        /// </summary>
        public void FillTermDateForCovOption(XElement coverageElement, Coverage coverageEntity, CovOptionProduct covOptionProduct, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod, string paramName = "TermDate")
        {
            if (coverageEntity.ProductCode == CoverageProductCode.PartnerProtection)
            {
                // Takes every insured coverage on Coverage-type coverages in the whole policy.
                // Example: oldest of them 45 gives a term of 70 - 45 = 25 years.
                var insuredCoverageEntitiesInBaseCoverages = coverageEntity.Policy
                    .Coverages
                    .Where(c => c.CoverageType == CoverageType.Coverage)
                    .SelectMany(c => c.InsuredCoverages);
                var issueAgeFromInsuredsForCoverage = _ageFromInsuredHelper.RetrieveIssueAgeFromInsureds(insuredCoverageEntitiesInBaseCoverages, ageCalculationMethod);
                _illustrationXmlHelper.FillOrCreateChild(coverageElement, paramName, _txLifeHelper.FormatDate(policyIssueDate.AddYears(70 - issueAgeFromInsuredsForCoverage)));
            }
            else
            {
                // Oldest issue age among the option's own insureds.
                var issueAgeFromInsuredsForCoverage = _ageFromInsuredHelper.RetrieveIssueAgeFromInsureds(coverageEntity.InsuredCoverages, ageCalculationMethod);
                // The option's first insured coverage supplies the insured whose base terms cap
                // the result; First throws if the option has no insured coverages.
                var oldestInsured = coverageEntity.InsuredCoverages.First().Insured;
                var termDates = new List<DateTime>();
                // Collects the term dates of that insured's top-level base coverages, used as an
                // upper bound below.
                foreach (var insuredCoverageEntity in oldestInsured.InsuredCoverages.Where(ic => ic.Coverage.CoverageType == CoverageType.Coverage && ic.Coverage.ProductCode == CoverageProductCode.Base && ic.Coverage.ParentCoverage == null))
                {
                    termDates.Add(GetTermDateForCoverage(insuredCoverageEntity.Coverage, policyProduct, policyIssueDate, ageCalculationMethod));
                }

                DateTime termDate;
                switch (coverageEntity.ProductCode)
                {
                    case CoverageProductCode.ChildrensLevelTermRider:
                        // Example: age 55 gives min(20, 15) = 15 years; age 45 gives 20; age 75
                        // gives max(0, -5) = 0.
                        termDate = policyIssueDate.AddYears(Math.Max(0, Math.Min(20, 70 - issueAgeFromInsuredsForCoverage))); // Maximum duration of 20 years, up to age 70.
                        break;
                    case CoverageProductCode.WaiverDisability:
                        // When no covered insured is an adult, the waiver runs to age 25 of the youngest insured or age 60, whichever comes first; otherwise it runs to age 60.
                        if (!coverageEntity.Policy.Coverages.Any(c => c.CoverageType == CoverageType.Coverage && c.ProductCode != CoverageProductCode.WaiverSpecifiedPremium && _ageFromInsuredHelper.RetrieveIssueAgeFromInsureds(c.InsuredCoverages, ageCalculationMethod) >= 18))
                        {
                            // Takes insured coverages on all Coverage-type coverages other than
                            // WaiverSpecifiedPremium. Example: youngest 5, oldest 16 give 25 - 5 =
                            // 20 and 60 - 16 = 44, so the term is 20 years.
                            var insuredCoverages = coverageEntity.Policy.Coverages.Where(c => c.CoverageType == CoverageType.Coverage && c.ProductCode != CoverageProductCode.WaiverSpecifiedPremium).SelectMany(c => c.InsuredCoverages);
                            int issueMinAgeFromInsuredsForCoverage = _ageFromInsuredHelper.RetrieveMinIssueAgeFromInsureds(insuredCoverages, ageCalculationMethod);
                            var issueAgeAt60Difference = 60 - issueAgeFromInsuredsForCoverage;
                            var issueAgeAt25Difference = 25 - issueMinAgeFromInsuredsForCoverage;
                            termDate = policyIssueDate.AddYears(issueAgeAt25Difference < issueAgeAt60Difference ? issueAgeAt25Difference : issueAgeAt60Difference);
                            break;
                        }
                        // At least one such coverage has an insured aged 18 or more, so the term
                        // runs to age 60 of the option's oldest insured.
                        termDate = policyIssueDate.AddYears(60 - issueAgeFromInsuredsForCoverage);
                        break;
                    case CoverageProductCode.BusinessValueProtection:
                        // A fixed 10-year term, independent of age.
                        termDate = policyIssueDate.AddYears(10);
                        break;
                    // Both this group and the default use the option product's MaturityAge, which
                    // must be set because Value is read.
                    case CoverageProductCode.GuaranteedInsurability:
                    case CoverageProductCode.AccidentalDeathBenefit:
                    case CoverageProductCode.DisabilityIncome:
                        termDate = policyIssueDate.AddYears(covOptionProduct.MaturityAge.Value - issueAgeFromInsuredsForCoverage);
                        break;
                    default:
                        termDate = policyIssueDate.AddYears(covOptionProduct.MaturityAge.Value - issueAgeFromInsuredsForCoverage);
                        break;
                }

                // The result is the earlier of the per-product date and the latest base term date
                // found. Example: option date issue + 30 and latest base date issue + 25 give
                // issue + 25. With no base dates, the option date is used as is.
                _illustrationXmlHelper.FillOrCreateChild(coverageElement, paramName, termDates.Any()
                        ? _txLifeHelper.FormatDate(new DateTime(Math.Min(termDate.Ticks, termDates.Max().Ticks)))
                        : _txLifeHelper.FormatDate(new DateTime(termDate.Ticks)));
            }
            
        }

        /// <summary>
        /// Delegates to the injected transaction request with the same arguments.
        /// </summary>
        public void FillIllustrationTransactionsFromCoverage(XDocument request, Policy policyEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod)
        {
            _illustrationTransactionRequest.FillIllustrationTransactionsFromCoverage(request, policyEntity, policyProduct, policyIssueDate, ageCalculationMethod);
        }

        /// <summary>
        /// Delegates to the injected transaction request with the same arguments.
        /// </summary>
        public void FillIllustrationTransactionsFromPolicy(XDocument request, Policy policyEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod)
        {
            _illustrationTransactionRequest.FillIllustrationTransactionsFromPolicy(request, policyEntity, policyProduct, policyIssueDate, ageCalculationMethod);
        }

		/// <summary>
		/// Builds one interest-rate IllustrationTxn with a random id and fixed type, secondary type
		/// and mode codes, and appends it to the element passed in. scenarioGuid links it to a
		/// request basis.
		/// </summary>
		public void FillRate(DateTime policyIssueDate, DateTime policyMaturityDate, int policyIssueAge, Rate rate, string scenarioGuid, XElement illustrationRequestElement, int scenarioNumber = 1)
		{
			var illustrationTxnElement = new XElement("IllustrationTxn");
			illustrationTxnElement.SetAttributeValue("id", _guidHelper.RandomUuid());

			_illustrationXmlHelper.FillOrCreateChild(illustrationTxnElement, "IllusTxnPrimaryType", "Interest rate for a scenario").SetAttributeValue("tc", "8");
			_illustrationXmlHelper.FillOrCreateChild(illustrationTxnElement, "IllusTxnSecondaryType", "Specified").SetAttributeValue("tc", "80");
			_illustrationXmlHelper.FillOrCreateChild(illustrationTxnElement, "IllusTxnMode", "Monthly").SetAttributeValue("tc", "4");

		    // Scenario 2 lowers the percentage by 2 points before converting it to a fraction: a
		    // rate of 6 gives 0.04, while any other scenario gives 0.06. A null rate counts as 0,
		    // giving -0.02 in scenario 2.
		    if (scenarioNumber == 2)
		    {
		        var value = ((rate.Value ?? 0m) - 2) / 100;
		        _illustrationXmlHelper.FillOrCreateChild(illustrationTxnElement, "IllusTxnAmt", value.ToString(CultureInfo.InvariantCulture));
		    }
		    else
		    {
                _illustrationXmlHelper.FillOrCreateChild(illustrationTxnElement, "IllusTxnAmt", ((rate.Value ?? 0m) / 100).ToString(CultureInfo.InvariantCulture));
            }
		    

            // A portfolio rate spans the whole illustration, from issue to maturity.
            if (rate.InterestRateSubType == InterestRateSubType.Portfolio)
			{
				_illustrationXmlHelper.FillOrCreateChild(illustrationTxnElement, "StartDate", _txLifeHelper.FormatDate(policyIssueDate));
				_illustrationXmlHelper.FillOrCreateChild(illustrationTxnElement, "EndDate", _txLifeHelper.FormatDate(policyMaturityDate));
			}

			// Age-mode dates overwrite the portfolio dates when both apply. Example: issue age 40,
			// FromAge 45, ToAge 50 give StartDate issue + 4 years and EndDate issue + 10 years.
			if (rate.InterestRateMode == InterestRateMode.Age && rate.FromAge.HasValue && rate.ToAge.HasValue)
			{
				_illustrationXmlHelper.FillOrCreateChild(illustrationTxnElement, "StartDate", _txLifeHelper.FormatDate(policyIssueDate.AddYears(rate.FromAge.Value - policyIssueAge - 1)));
				_illustrationXmlHelper.FillOrCreateChild(illustrationTxnElement, "EndDate", _txLifeHelper.FormatDate(policyIssueDate.AddYears(rate.ToAge.Value - policyIssueAge)));
			}
			else if (rate.FromYear.HasValue && rate.ToYear.HasValue)
			{
				_illustrationXmlHelper.FillOrCreateChild(illustrationTxnElement, "StartDate", _txLifeHelper.FormatDate(policyIssueDate.AddYears(rate.FromYear.Value - 1)));
				_illustrationXmlHelper.FillOrCreateChild(illustrationTxnElement, "EndDate", _txLifeHelper.FormatDate(policyIssueDate.AddYears(rate.ToYear.Value)));
			}

			var legacyIdentifiers = _illustrationXmlHelper.GetOrCreateChild(illustrationTxnElement, "OLifEExtension");
			// RequestBasisID ties this transaction to the scenario identified by scenarioGuid.
			_illustrationXmlHelper.FillOrCreateChild(legacyIdentifiers, "RequestBasisID", scenarioGuid);

			// The element is added to the element given by the caller, not found by XPath, so the
			// caller chooses where it goes.
			illustrationRequestElement.Add(illustrationTxnElement);
		}
	}
}
