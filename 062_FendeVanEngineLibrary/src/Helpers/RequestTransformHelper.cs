/*
 * Builds the parameter set for an illustration run from the first Holding's Policy PlanName by
 * chaining database lookups. The plan name yields the plan GUID. That GUID yields the plan date,
 * the company GUID and the Illustration transaction GUID, and the transaction GUID yields the
 * processing order. It also appends a Mappings element of fund codes to fund GUIDs to the request
 * document, so the caller's document is changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.Engine.Library.Helpers
{
    public class RequestTransformHelper : IRequestTransformHelper
    {
        private readonly ISqlHelper sqlHelper;

        public RequestTransformHelper(ISqlHelper sqlHelper)
        {
            this.sqlHelper = sqlHelper;
        }
        
        public Dictionary<string, string> GetParameters(XDocument txRequestDocument)
        {
            var parameters = new Dictionary<string, string>();

            var generatedContext = new Dictionary<string, string>();
       
            //retrieving passed in request information
            var holdings = txRequestDocument.Descendants("Holding").Select(holding => holding);
            // First throws if the request has no Holding, Policy or PlanName element.
            var planName = holdings.First().Descendants("Policy").Elements("PlanName").First().Value;

            //Adding value for system function to generate a guid for policy new policy record
            parameters.Add("PolicyGUID", Guid.NewGuid().ToString());

            //Get the plan guid from database using as_plan table
            generatedContext.Add("PlanName", planName);
            // Each placeholder in the SQL must already be a key in generatedContext when the query
            // runs, or the lookup throws; this is why each GUID is added right after it is
            // fetched. An unknown plan yields an empty string rather than an error, and the
            // following queries then run with that empty value.
            var planGuid = sqlHelper.SelectString("SELECT PlanGUID FROM AsPlan WHERE PlanName = '[PlanName]'", generatedContext);
            parameters.Add("PlanGUID", planGuid);
            generatedContext.Add("PlanGUID", planGuid);

            //retrieving plan date from database using as_plan table
            var planDate = sqlHelper.SelectString("SELECT EffectiveDate FROM AsPlan WHERE PlanGUID = '[PlanGUID]'", generatedContext);
            // SelectString returns the date value's text, so its format follows the current
            // culture.
            parameters.Add("PlanDate", planDate);

            //retrieving plan company guid
            var companyGuid = sqlHelper.SelectString("SELECT CompanyGUID FROM AsPlan WHERE PlanGUID = '[PlanGUID]'", generatedContext);
            parameters.Add("CompanyGUID", companyGuid);

            //retrieving policy main transaction guid
            var mainTransGuid = sqlHelper.SelectString("SELECT TransactionGUID FROM AsTransaction WHERE PlanGUID = '[PlanGUID]' AND TransactionName = 'Illustration'", generatedContext);
            parameters.Add("MainTransactionGUID", mainTransGuid);

            // must be part of the output, otherwise, the VM doesn't treat these as valid headers and therefore fail the debug
            parameters.Add("DebugKillTrigger", string.Empty);
            parameters.Add("DebugTransactionName", string.Empty);
            parameters.Add("DebugTransactionGUID", string.Empty);
            parameters.Add("DebugKillYear", string.Empty);
            parameters.Add("DebugKillMonth", string.Empty);

            
            //retrieving processing order
            generatedContext.Add("MainTransactionGUID", mainTransGuid);
            var processingOrder = sqlHelper.SelectString("SELECT ProcessingOrder FROM AsTransaction WHERE TransactionGUID = '[MainTransactionGUID]'", generatedContext);
            parameters.Add("ProcessingOrder", processingOrder);

            var mappings = new XElement("Mappings");
            generatedContext.Add("CompanyGUID", companyGuid);
            // Keys are FundCode text values and values are fund GUIDs; a fund code that repeats
            // keeps the last row's GUID.
            var map = sqlHelper.SelectMap(
                "SELECT AsFundField.TextValue, AsFund.FundGUID " +
                "FROM AsFund " +
                "JOIN AsFundField ON AsFundField.FundGUID = AsFund.FundGUID AND AsFundField.FieldName = 'FundCode' " +
                "JOIN AsRole ON AsRole.CompanyGUID = AsFund.CompanyGUID AND AsRole.RoleCode = '09' " +
                "JOIN AsCompany ON AsCompany.ClientGUID = AsRole.ClientGUID " +
                "WHERE AsCompany.CompanyGUID = '[CompanyGUID]'", generatedContext);
            foreach (var value in map)
            {
                // Each pair becomes a Map element with the fund code in its KEY attribute and the
                // GUID as its text.
                mappings.Add(new XElement("Map", new XAttribute("KEY", value.Key), value.Value));
            }
            txRequestDocument.Root.Add(mappings);

            return parameters;

        }
    }
}
