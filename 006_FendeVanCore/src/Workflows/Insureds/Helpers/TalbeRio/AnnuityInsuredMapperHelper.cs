/*
 * Maps stored insured entities into insured information objects, using the age calculation method
 * and product code from current information. Age and retained status are derived through insured
 * extension methods under that method. OwnerWaiverPremiumExceeded is set to false for every mapped
 * insured.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;

namespace FendeVan.Core.Workflows.Insureds.Helpers.TalbeRio
{
    public class AnnuityInsuredMapperHelper : IAnnuityInsuredMapperHelper
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IDateTool _dateTool;

        public AnnuityInsuredMapperHelper(IDateTool dateTool, ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
            _dateTool = dateTool;
        }

        public InsuredInformation MapInsuredInformation(Insured insuredEntity)
        {
            // Read once per insured so that Age and Retained use the same calculation method.
            var ageCalculationMethod = _currentInformationService.GetAgeCalculationMethod();

            // Participant must be loaded, or reading its fields throws here.
            return new InsuredInformation
            {
                InsuredId = insuredEntity.InsuredId,
                FirstName = insuredEntity.Participant.FirstName,
                LastName = insuredEntity.Participant.LastName,
                Gender = insuredEntity.Participant.Gender,
                Smoker = insuredEntity.TobaccoUse,
                Age = insuredEntity.RetainedAge(ageCalculationMethod),
                BasedOnSpouseAge = insuredEntity.BasedOnSpouseAge,
                Retained = insuredEntity.IsRetained(_dateTool, ageCalculationMethod),
                BirthDate = insuredEntity.Participant.DateOfBirth,
                UnderwritingRiskClass = insuredEntity.GetUnderwritingRiskClass(),
                UnderwritingClassProductInfo =
                    insuredEntity.GetUnderwritingClassProductInfo(_currentInformationService.GetProductCode()),
                OwnerWaiverPremiumExceeded = false
            };
        }

        /// <summary>
        /// Calls MapInsuredInformation for each element and keeps the input order, so the
        /// calculation method and product code are fetched again for every insured.
        /// </summary>
        public List<InsuredInformation> MapInsuredInformationList(List<Insured> insuredEntityList)
        {
            return insuredEntityList.Select(MapInsuredInformation).ToList();
        }
    }
}
