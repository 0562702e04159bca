/*
 * Collects the numeric bounds a product sets: counts of insureds, coverages, annuities and
 * transactions, premium and rating amounts, income-goal ages and amounts, graph sizes and further
 * business-rule limits. Most come as Min/Max pairs, but nothing here checks that Min is at most
 * Max, and every bound defaults to 0, so an unset Max equals its Min. Only JuvenileLimitList is
 * built by the constructor.
 */
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    public class LimitConfiguration
    {
        public LimitConfiguration()
        {
            JuvenileLimitList = new List<JuvenileLimit>();
        }

        #region permitted to use in public methods

        public int MinNbOfInsureds { get; set; }

        public int MaxNbOfInsureds { get; set; }

        public int MinNbOfCoverages { get; set; }

        public int MaxNbOfCoverages { get; set; }

        public int MinNbOfPremiumAmountCaseTransactions { get; set; }

        public int MaxNbOfPremiumAmountCaseTransactions { get; set; }

        /// <summary>
        /// Amount limits are decimal while the count, age and income-goal limits are int, so a
        /// fractional income goal cannot be expressed.
        /// </summary>
        public decimal MinPremiumAmount { get; set; }

        public decimal MaxPremiumAmount { get; set; }

        public decimal MinPermRatingAmount { get; set; }

        public decimal MaxPermRatingAmount { get; set; }

        public decimal MinTempRatingAmount { get; set; }

        public decimal MaxTempRatingAmount { get; set; }

        public int MinTempRatingDuration{ get; set; }

        public int MaxTempRatingDuration { get; set; }

        public int BackDateToSaveAgeMinMonths { get; set; }
        
        public int MaxNbOfElectIncomeAgeTransactions { get; set; }

        public int MaxNbOfRecurringWithdrawalTransactions { get; set; }

        public int MinNbOfAnnuities { get; set; }       

        public int MaxNbOfAnnuities { get; set; }

        public int MinIncomeGoalYearAmount { get; set; }

        public int MinIncomeGoalMonthAmount { get; set; }

        public int MaxIncomeGoalYearAmount { get; set; }

        public int MaxIncomeGoalMonthAmount { get; set; }

        /// <summary>
        /// The start-age and age-gap limits are plain ints and, like the rest, read 0 when unset.
        /// </summary>
        public int MaxIncomeGoalStartAgeRRSPToRRIF { get; set; }

        public int MaxIncomeGoalStartAgeNonRegisteredOrTFSA { get; set; }

        public int MaxAgeGapBetweenInsuredAgeAndElectAgeRRIF { get; set; }

        public int MinInsuredAgeWithRRIF { get; set; }

        public int MaxAgeGapWithSpouseWithRRSPToRIFF { get; set; }

        #region Graph Limits

        public int MinGraphBarWidth { get; set; }

        public int MaxGraphBarWidth { get; set; }

        public int MinGraphIntervalAge { get; set; }

        public int MaxGraphIntervalAge { get; set; }

        #endregion

        #endregion

        //Limits/Business rules properties
        public int TotalFaceAmountAllCoveragesPerInsured { get; set; }

        /// <summary>
        /// MinMTR and MaxMTR are decimal, the same type as DefaultValuesConfiguration.DefaultMTR,
        /// so a default can be compared with them without conversion.
        /// </summary>
        public decimal MinMTR { get; set; }

        public decimal MaxMTR { get; set; }

        public int MinNbOfInsuredPartnerProtection { get; set; }

        public int MaxIssueAmtPartnerProtection { get; set; }

        public int MinBaseTermInsuranceBenefitAge { get; set; }

        public int MaxBaseTermInsuranceBenefitAge { get; set; }

        public int MaxAgeForIndexDeathBenefitOption { get; set; }

        public int RPUChangeMinAge { get; set; }
        public int RPUChangeMaxAge { get; set; }

        public decimal MaxJointRating { get; set; }

        /// <summary>
        /// Created empty by the constructor, so it can be enumerated at once; every other member
        /// here is a value type and needs no setup.
        /// </summary>
        public List<JuvenileLimit> JuvenileLimitList { get; set; }
 
    }    
}
