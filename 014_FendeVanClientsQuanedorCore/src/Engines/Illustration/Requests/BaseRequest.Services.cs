using System;
using System.Linq;
using System.Xml.Linq;
using FendeVan.Core.Engines.DefaultValues;
using FendeVan.Core.Engines.Illustration.Helpers;
using FendeVan.Core.Engines.Illustration.Requests.Helpers;
using FendeVan.Core.Engines.Illustration.Requests.IllustrationTransactions;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests
{
    /// <summary>
    /// The Quanedor request builder: the core's, with the IPA services that give the plan codes
    /// of the coverages and the discounted protections.
    /// </summary>
    public partial class BaseRequest
    {
        private readonly IXmlHelper _xmlHelper;
        private readonly IDeterminationCodePlan _serviceDeterminationCodePlan;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProtection _serviceProtection;

        public BaseRequest(
            ITxLifeHelper txLifeHelper,
            IIllustrationXmlHelper illustrationXmlHelper,
            IDateTool dateTool,
            IDefaultValuesFactory defaultValuesFactory,
            IIllustrationRequestMapperHelper requestHelper,
            IGuidHelper guidHelper,
            IAgeFromInsuredHelper ageFromInsuredHelper,
            IIllustrationTransactionRequest illustrationTransactionRequest,
            IIllustrationResourceTool illustrationResourceTool,
            IDateTimeHelper dateTimeHelper,
            IDeterminationCodePlan serviceDeterminationCodePlan,
            IProduitProtection serviceProduitProtection,
            IProtection serviceProtection)
            : base(txLifeHelper, illustrationXmlHelper, dateTool, defaultValuesFactory, requestHelper, guidHelper, ageFromInsuredHelper, illustrationTransactionRequest, illustrationResourceTool, dateTimeHelper)
        {
            _xmlHelper = illustrationXmlHelper;
            _serviceDeterminationCodePlan = serviceDeterminationCodePlan;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProtection = serviceProtection;
        }

        /// <summary>
        /// Appends a CodePlanSupp to the coverage's extension, as the calculation reads it: the
        /// mode as its Type (1, annual, is the plan of the main protection), the plan code and
        /// its scale ("PLAN_BAREME"), and the premium renewal years when there are any.
        /// </summary>
        private void RemplirCodePlanSupp(string codePlan, ModeFractionnement modeFractionnement, int? dureeRenouvellementPrimes, XElement olifeExtensionElement)
        {
            var codePlanSuppElement = new XElement(Constantes.CodePlanSupp,
                new XElement("Type", new XAttribute("tc", (int)modeFractionnement)),
                new XElement("CodePlan", codePlan.Split('_').First()),
                new XElement("Bareme", codePlan.Split('_').Last()));

            if (dureeRenouvellementPrimes.HasValue)
            {
                codePlanSuppElement.Add(new XElement("DureeRenouvellementPrimes", dureeRenouvellementPrimes.Value));
            }

            _xmlHelper.AppendChild(olifeExtensionElement, codePlanSuppElement);
        }

        /// <summary>
        /// Fills the participant of an insured coverage as the core fills the insured of a
        /// coverage (party, names, issue age, gender, tobacco and underwriting class).
        /// </summary>
        private void FillLifeParticipantEx(XElement lifeParticipantElement, InsuredCoverage insuredCoverage, AgeCalculationMethod ageCalculationMethod, DateTime policyIssueDate, CoverageProduct coverageProduct, CovOptionProduct covOptionProduct)
        {
            FillLifeParticipant(lifeParticipantElement, insuredCoverage.Insured, ageCalculationMethod);
        }
    }
}
