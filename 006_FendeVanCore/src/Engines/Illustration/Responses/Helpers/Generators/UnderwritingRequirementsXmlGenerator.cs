/*
 * Builds the ClientInformation XML for a policy. It adds one Client element per non-owner insured
 * in the total-coverage-by-client array, with retained age, retained flag, total amount and the
 * underwriting requirements returned for that insured's age, amount, product and tobacco use. An
 * OwnerWaiver element for the owner insured follows when there is one. Coverage totals come from
 * GetArrayContentsForEntity when a dictionary helper is bound, and from the IDataProvider
 * otherwise. An unknown policy yields an empty ClientInformation element.
 */
namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using AutoMapper;
    using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
    using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
    using FendeVan.Core.Models;
    using FendeVan.Core.Models.DatabaseContexts;
    using FendeVan.Core.Models.DatabaseContexts.Factory;
    using FendeVan.Core.Repositories.Services;
    using FendeVan.Core.Workflows.Insureds.Extensions;
    using FendeVan.Core.Workflows.UnderwritingRequirements.Queries;
    using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
    using FendeVan.Shared.Infrastructure.Extensions;
    using FendeVan.Shared.Infrastructure.Ninject;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Tools.Interfaces;
    using ShortBus;

    [Bind]
    public class UnderwritingRequirementsXmlGenerator : IUnderwritingRequirementsXmlGenerator
    {
        private readonly ICurrentInformationService _currentInformationService;
        
        private readonly IDateTool _dateTool;

        private readonly IFendeVanDbContextFactory _dbContextFactory;

        private readonly IFendeVanKernel _fendeVanKernel;

        private readonly IMediator _mediator;
        
        public UnderwritingRequirementsXmlGenerator(ICurrentInformationService currentInformationService, IDateTool dateTool, IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IFendeVanKernel fendeVanKernel)
        {
            this._currentInformationService = currentInformationService;
            this._dateTool = dateTool;
            this._dbContextFactory = dbContextFactory;
            this._mediator = mediator;
            this._fendeVanKernel = fendeVanKernel;
        }

        public XElement GenerateXml(int policyId, IFendeVanDbContext fendeVanDbContext = null)
        {
            var clientInformation = new XElement("ClientInformation");
            // The caller's context is used when supplied; otherwise a current-schema context comes
            // from the factory.
            var policy = (fendeVanDbContext ?? this._dbContextFactory.Get(SchemaName.CurrentDb)).Policies.FirstOrDefault(c => c.PolicyId == policyId);

            if (policy == null)
            {
                return clientInformation;
            }

            var clients = new XElement("Clients");
            // Both branches read the "AllClientsTotalCoverageByClient" variable, keyed by insured
            // id as a double.
            var totalCoverageByClient = this._fendeVanKernel.TryGet<IDictionaryDataProviderHelper>() != null
                ? this.GetArrayContentsForEntity(policy.PolicyId, "AllClientsTotalCoverageByClient")
                : this._fendeVanKernel.TryGet<IDataProvider>().GetArrayContentsForEntity(policy.PolicyId, "AllClientsTotalCoverageByClient");

            // Ordering by key makes the Client elements ascend by insured id, whatever the
            // dictionary's own order.
            foreach (var insuredId in totalCoverageByClient.OrderBy(t => t.Key).ToList())
            {
                // Owners are left out of Clients and are reported once in OwnerWaiver below.
                // Insureds whose IsOwner is null or false are kept.
                if (policy.Insureds.FirstOrDefault(i => i.InsuredId == insuredId.Key)?.IsOwner == true)
                {
                    continue;
                }
                var client = new XElement("Client");
                client.SetAttributeValue("PartyID", $"Insured_{policy.Insureds.FirstOrDefault(i => i.InsuredId == insuredId.Key).InsuredId}");
                // The age calculation method is read for each client and passed to both the
                // retained-age and the retained-flag calculation.
                var ageCalculationMethod = this._currentInformationService.GetAgeCalculationMethod();
                client.Add(new XElement("RetainedAge", policy.Insureds.FirstOrDefault(i => i.InsuredId == insuredId.Key).RetainedAge(
                    ageCalculationMethod))
                );
                client.Add(new XElement("Retained", policy.Insureds.FirstOrDefault(i => i.InsuredId == insuredId.Key).IsRetained(this._dateTool, ageCalculationMethod)));

                // A null total leaves the client with no TotalAmount and no Requirements.
                totalCoverageByClient.TryGetValue(insuredId.Key, out var insuredTotalCoverage);

                if (insuredTotalCoverage != null)
                {
                    client.Add(new XElement("TotalAmount", insuredTotalCoverage));
                    // Amount passes through ToString and decimal.Parse, so the total must print as
                    // a number; for example, a double 250000 becomes 250000m.
                    var underwritingResponse = this._mediator.Request(new UnderwritingRequirementQuery
                    {
                            Age =
                            InsuredExtension.EffectiveAge(policy.Insureds.FirstOrDefault(c => c.InsuredId == insuredId.Key), this._currentInformationService.GetAgeCalculationMethod(), this._dateTool).GetValueOrDefault(),
                            Amount = decimal.Parse(insuredTotalCoverage.ToString()),
                            ProductCode = policy.PolicyProductCode,
                            Smoker = policy.Insureds.FirstOrDefault(c => c.InsuredId == insuredId.Key).TobaccoUse
                    });

                    // On an exception response the Requirements element is omitted altogether. A
                    // response with no requirements adds an empty Requirements element.
                    if (!underwritingResponse.HasException())
                    {
                        var requirements = new XElement("Requirements");
                        foreach (var requirement in underwritingResponse.Data.UnderwritingRequirements)
                        {
                            requirements.Add(new XElement("Requirement", requirement.Name));
                        }

                        client.Add(requirements);
                    }

                }

                clients.Add(client);
            }
            
            clientInformation.Add(clients);

            // Only the first insured with IsOwner true is used. Without one, no OwnerWaiver is
            // added.
            var ownerInsured = policy.Insureds.FirstOrDefault(i => i.IsOwner.HasValue && i.IsOwner.Value);
            
            if (ownerInsured == null)
            {
                return clientInformation;
            }

            var ownerWaiver = new XElement("OwnerWaiver");
            ownerWaiver.SetAttributeValue("id", $"Insured_{policy.Insureds.FirstOrDefault(i => i.IsOwner.HasValue && i.IsOwner.Value)?.InsuredId}");
            ownerWaiver.Add(new XElement("ActualAge", policy.Insureds.FirstOrDefault(i => i.IsOwner.HasValue && i.IsOwner.Value).EffectiveAge(this._currentInformationService.GetAgeCalculationMethod(), this._dateTool)));
            clientInformation.Add(ownerWaiver);

            return clientInformation;

        }

        /// <summary>
        /// Reads the named calculation array as a string-to-double dictionary and adds the "PPB"
        /// entry's value to every other entry. Each result is keyed by its key after
        /// StripNonNumbers, parsed as a double. Example: with "PPB" at 100 and another entry at 50,
        /// that entry's result is 150. Without "PPB", TryGetValue leaves 0 and the values pass
        /// through unchanged. When either helper is not resolved, the returned dictionary is empty.
        /// </summary>
        public Dictionary<double, object> GetArrayContentsForEntity(int policyId, string calcVariable)
        {
            var arrayContents = new Dictionary<double, object>();

            var calcKeysProviderHelper = this._fendeVanKernel.TryGet<ICalcKeysProviderHelper>();
            var dictionaryDataProviderHelper = this._fendeVanKernel.TryGet<IDictionaryDataProviderHelper>();

            if (calcKeysProviderHelper != null && dictionaryDataProviderHelper != null)
            {
                var dataItemHeaderPersonExcessOfBasicPerPerson = calcKeysProviderHelper.GetDataItemHeader(calcVariable, false);

                var personExcessOfBasicPerPerson = dictionaryDataProviderHelper.GetDictionaryForArray<string, double>(policyId, dataItemHeaderPersonExcessOfBasicPerPerson);
                personExcessOfBasicPerPerson.TryGetValue("PPB", out var policyPersonPlanBasic);
                // Removing "PPB" keeps it out of the results. Two keys that parse to the same
                // number make Add throw.
                personExcessOfBasicPerPerson.Remove("PPB");
                foreach (var item in personExcessOfBasicPerPerson)
                {
                    arrayContents.Add(double.Parse(item.Key.StripNonNumbers()), item.Value + policyPersonPlanBasic);
                }
            }

            return arrayContents;
        }
    }
}
