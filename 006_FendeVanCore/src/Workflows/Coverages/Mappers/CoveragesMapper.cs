/*
 * Copies coverage data from one layer's shape into the next. MapToCoverageInformation takes a
 * Coverage database entity and builds a CoverageInformation with the policy and coverage identity,
 * product code, name and term and premium option settings. MapToCoverageQueryInformation copies a
 * CoverageInformation into a CoverageQueryInformation property by property. If the two calls are
 * chained, any CoverageInformation property the entity mapping does not set reaches the query
 * object with its default value. Examples are child coverages, payment mode and the coverage
 * amount range. The class holds no state, and each call builds a new object.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Mappers
{
    /// <summary>
    /// Map a coverage entity
    /// </summary>
    [Bind]
    public class CoveragesMapper : ICoveragesMapper
    {

        #region Public Methods

        /// <summary>
        /// Map from <see cref="CoverageInformation"/> to <see cref="CoverageQueryInformation"/> and only include necessary fields
        /// </summary>
        /// <param name="coverageInformation"><see cref="CoverageInformation"/> objects to be mapped</param>
        /// <returns>Return a mapped <see cref="CoverageQueryInformation"/></returns>
        public CoverageQueryInformation MapToCoverageQueryInformation(CoverageInformation coverageInformation)
        {
            // Copies all but a few properties straight across under the same names. Properties not
            // listed here, such as Index, CoverageProducts and Insureds, keep their defaults.
            // Collection properties such as CaseTransactions, ChildCoverages, CostOfInsuranceTypes
            // and DividendOptions are assigned as references, so the result shares those
            // collections with the input, and a change to one is visible through the other. A null
            // argument throws NullReferenceException on the first property read.
            return new CoverageQueryInformation
                   {
                       PolicyId = coverageInformation.PolicyId,
                       CoverageId = coverageInformation.CoverageId,
                       CoverageLivesType = coverageInformation.CoverageLivesType,
                       CoverageProductCode = coverageInformation.CoverageProductCode,
                       ShortName = coverageInformation.ShortName,
                       InitialGuaranteedPremiumPeriod = coverageInformation.InitialGuaranteedPremiumPeriod,
                       RenewalProtectionBenefit = coverageInformation.RenewalProtectionBenefit,
                       EarlyCoverageTermination = coverageInformation.EarlyCoverageTermination,
                       CoverageDuration = coverageInformation.CoverageDuration,
                       PremiumOptionDuration = coverageInformation.PremiumOptionDuration,
                       PremiumOptionToAge = coverageInformation.PremiumOptionToAge,
                       CostOfInsuranceType = coverageInformation.CostOfInsuranceType,
                       MaturityBenefitOption = coverageInformation.MaturityBenefitOption,
                       PremiumIncrease = coverageInformation.PremiumIncrease,
                       CaseTransactions = coverageInformation.CaseTransactions,
                       ChildCoverages = coverageInformation.ChildCoverages,
                       SolveByPayment = coverageInformation.SolveByPayment,
                       SolvedAmount = coverageInformation.SolvedAmount,
                       SpecifyPayment = coverageInformation.SpecifyPayment,
                       Coverage = coverageInformation.Coverage,
                       MinCoverageAmount = coverageInformation.MinCoverageAmount,
                       MaxCoverageAmount = coverageInformation.MaxCoverageAmount,
                       PaymentMode = coverageInformation.PaymentMode,
                       JointFirstToDieInsuredId = coverageInformation.JointFirstToDieInsuredId,
                       SingleLifeInsuredId = coverageInformation.SingleLifeInsuredId,
                       CostOfInsuranceTypes = coverageInformation.CostOfInsuranceTypes,
                       DividendOptions = coverageInformation.DividendOptions,
                       ApplicableTransactionSubTypes = coverageInformation.ApplicableTransactionSubTypes,
                       PremiumOffset = coverageInformation.PremiumOffset,
                       ApplicableCoverageLivesTypes = coverageInformation.ApplicableCoverageLivesTypes
                   };
        }

        /// <summary>
        /// Map <paramref name="coverageEntity"/> to <see cref="CoverageInformation"/>
        /// </summary>
        /// <param name="coverageEntity"><see cref="Coverage"/> entity to be mapped</param>
        /// <returns>Return a mapped <see cref="CoverageInformation"/></returns>
        public CoverageInformation MapToCoverageInformation(Coverage coverageEntity)
        {
            // Copies twelve properties. The entity's ProductCode becomes CoverageProductCode, and
            // every other property keeps its name. Any other CoverageInformation property keeps
            // its default, for example null or empty collections and zero amounts. A null entity
            // throws on the first property read.
            return new CoverageInformation
                   {
                       PolicyId = coverageEntity.PolicyId,
                       CoverageId = coverageEntity.CoverageId,
                       CoverageLivesType = coverageEntity.CoverageLivesType,
                       CoverageProductCode = coverageEntity.ProductCode,
                       ShortName = coverageEntity.ShortName,
                       InitialGuaranteedPremiumPeriod = coverageEntity.InitialGuaranteedPremiumPeriod,
                       RenewalProtectionBenefit = coverageEntity.RenewalProtectionBenefit,
                       EarlyCoverageTermination = coverageEntity.EarlyCoverageTermination,
                       CoverageDuration = coverageEntity.CoverageDuration,
                       PremiumOptionDuration = coverageEntity.PremiumOptionDuration,
                       PremiumOptionToAge = coverageEntity.PremiumOptionToAge, 
                       CostOfInsuranceType = coverageEntity.CostOfInsuranceType
                   };
        }

        #endregion
    }
}
