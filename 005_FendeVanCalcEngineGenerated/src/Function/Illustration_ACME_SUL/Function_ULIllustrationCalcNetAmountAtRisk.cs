namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;

    /// <summary>
    /// Sets "NAARKey" in the scenario collection from the face amount, fund value and the death
    /// benefit option for the current month.
    /// </summary>
    public static class Function_ULIllustrationCalcNetAmountAtRisk
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper AsHelper =
            Ninject.ResolutionExtensions.Get<IAsHelper>(NinjectKernelHelper.GetKernel());

        
        /// <summary>
        /// Function: ULIllustrationCalcNetAmountAtRisk
        /// </summary>
        /// <param name="illusCtx">IllustrationContext</param> 
        /// <param name="ScenarioDataCollection">Dictionary of Scenario Specific Data</param> 
        /// <returns>ScenarioDataCollection</returns>    
        public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx
            , System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection)
        {

            #region
            // Constants
            double BigNumberPositive = 0.0;
            int IntegerOne = 0;
            double NumberOne = 0.0;
            double NumberZero = 0.0;
            int IntegerZero = 0;
            int IntegerMinusOne = 0;
            double NumberMinusOne = 0.0;
            string ConstantChecked = String.Empty;
            string ConstantUnchecked = String.Empty;
            bool BooleanTrue = false;
            bool BooleanFalse = false;
            string NumberOne2Char = String.Empty;
            string NumberZero2Char = String.Empty;
            int NumberOneInteger = 0;
            int NumberZeroInteger = 0;
            string ConstantNA = String.Empty;
            double FunctionPI = 0.0;
            int SegmentTypeHospitalConfinementBenefit = 0;
            string CONSTDeathBenefitOption01 = String.Empty;
            string CONSTDeathBenefitOption02 = String.Empty;
            string CONSTDeathBenefitOptionType01 = String.Empty;
            string CONSTDeathBenefitOptionType02 = String.Empty;
            string CONSTPremiumPayFrequency01 = String.Empty;
            string CONSTPremiumPayFrequency03 = String.Empty;
            string CONSTPlanCode01 = String.Empty;
            string CONSTPlanCode12 = String.Empty;
            string CONSTPlanCodeT10 = String.Empty;
            string CONSTPlanCodeT10RPB = String.Empty;
            string CONSTPlanCodeT15 = String.Empty;
            string CONSTPlanCodeT20 = String.Empty;
            string CONSTPlanCodeT30 = String.Empty;
            string CONSTSegmentType01 = String.Empty;
            string CONSTSegmentType02 = String.Empty;
            string CONSTSegmentType03 = String.Empty;
            string CONSTSegmentOption01 = String.Empty;
            string CONSTSegmentOption03 = String.Empty;
            string CONSTSegmentOption02 = String.Empty;
            string CONSTSegmentType04 = String.Empty;
            string CONSTSegmentType37 = String.Empty;
            string CONSTSegmentType01RPB = String.Empty;
            string CONSTSegmentType35 = String.Empty;
            string CONSTSegmentType20 = String.Empty;
            string CONSTSegmentType07 = String.Empty;
            string CONSTSegmentType00 = String.Empty;
            string CONSTSegmentPlanOption01 = String.Empty;
            string CONSTSegmentPlanOption02 = String.Empty;
            string CONSTSegmentPlanOption01LoanRate = String.Empty;
            string CONSTSegmentPlanOption02LoanRate = String.Empty;
            string CONSTSegmentPlanOption00 = String.Empty;
            string CONSTSegmentPlanOption11 = String.Empty;
            string CONSTSegmentPlanOption10 = String.Empty;
            string CONSTSegmentType79 = String.Empty;
            string CONSTCoverageOption01 = String.Empty;
            string CONSTCoverageOption04 = String.Empty;
            string CONSTCoverageOption71 = String.Empty;
            string CONSTCoverageOption34 = String.Empty;
            string CONSTModePremiumOption01 = String.Empty;
            string CONSTModePremiumOption02 = String.Empty;
            string CONSTModePremiumOption03 = String.Empty;
            string CONSTModePremiumOption04 = String.Empty;
            string CONSTModalType01 = String.Empty;
            string CONSTModalType02 = String.Empty;
            string CONSTSegmentType34 = String.Empty;
            string CONSTSegmentType300 = String.Empty;
            string CONSTSegmentType341 = String.Empty;
            string CONSTSegmentType301 = String.Empty;
            string CONSTSegmentType340 = String.Empty;
            string CONSTSegmentType701 = String.Empty;
            string CONSTSegmentType700 = String.Empty;
            string CONSTSegmentType3401 = String.Empty;
            string CONSTSegmentType3402 = String.Empty;
            string CONSTSegmentType3403 = String.Empty;
            string CONSTSegmentType131 = String.Empty;
            string CONSTSegmentType137 = String.Empty;
            string CONSTSegmentType520 = String.Empty;
            string CONSTSegmentType530 = String.Empty;
            string CONSTSegmentType700_2 = String.Empty;
            string CONSTSegmentType701_2 = String.Empty;
            string CONSTSegmentPlanOption01_03 = String.Empty;
            string CONSTOptionSetA02 = String.Empty;
            string CONSTOptionSetB01 = String.Empty;
            string CONSTOptionSetB02 = String.Empty;
            string CONSTOptionSetB03 = String.Empty;
            string CONSTOptionSetC01 = String.Empty;
            string CONSTOptionSetC02 = String.Empty;
            string CONSTDeathBenefitCode01 = String.Empty;
            string CONSTDeathBenefitCode02 = String.Empty;
            string CONSTDeathBenefitCode03 = String.Empty;
            string CONSTDeathBenefitCode04 = String.Empty;
            string CONSTDeathBenefitCode05 = String.Empty;
            string CONSTSegmentPlanOption02_01 = String.Empty;
            string CONSTSegmentPlanOption02_02 = String.Empty;
            string CONSTSegmentPlanOption02_03 = String.Empty;
            string CONSTSegmentPlanOption02_04 = String.Empty;
            string CONSTSegmentType22 = String.Empty;
            string CONSTSegmentType34_P = String.Empty;
            string CONSTSegmentType75 = String.Empty;
            string CONSTSegmentType76 = String.Empty;
            string CONSTSegmentType77 = String.Empty;
            string CONSTSegmentType78 = String.Empty;
            string CONSTSegmentType08 = String.Empty;
            string CONSTSegmentType80 = String.Empty;
            string CONSTCoverageOption01_2 = String.Empty;
            string CONSTCoverageOption02 = String.Empty;
            int IntegerValue3 = 0;
            int IntegerValue1 = 0;
            int IntegerValue2 = 0;

            // Local Variables
            double FundValue = 0.0;
            double FACE = 0.0;
            System.Collections.Generic.Dictionary<string, object> SegmentsDataCollection = new System.Collections.Generic.Dictionary<string, object>();
            double NetAmountAtRisk = 0.0;
            System.Collections.Generic.Dictionary<string, object> InputArraysCollection = new System.Collections.Generic.Dictionary<string, object>();
            System.Collections.Generic.List<string> DeathBenefitOption = new System.Collections.Generic.List<string>(
                        AsHelper.ToInt(0));
            int IllustrationMonth = 0;
            int IllustrationMonthIndex = 0;
            string DeathBenefitOptionVal = String.Empty;
            #endregion
            {
                //=======================================================
                // SECTION 1: SET CONSTANT VARIABLES
                //=======================================================
                BigNumberPositive = AsHelper.ToDouble(999999999999L);	//Largest acceptable number
                IntegerOne = AsHelper.ToInt(1);	//Constant One (Integer)
                NumberOne = AsHelper.ToDouble(1.0);	//Constant One (Number)
                NumberZero = AsHelper.ToDouble(0.0);	//Constant Zero (Number)
                IntegerZero = AsHelper.ToInt(0);	//Constant Zero (Integer)
                IntegerMinusOne = AsHelper.ToInt(-1);	//Constant for Subtraction of one
                NumberMinusOne = AsHelper.ToDouble(-1.0);	//Constant for Subtraction of one
                ConstantChecked = Convert.ToString("CHECKED");	// Used to store checked check box values
                ConstantUnchecked = Convert.ToString("UNCHECKED");	// Used to store unchecked check box values
                BooleanTrue = AsHelper.ToBool(true);	// Boolean True
                BooleanFalse = AsHelper.ToBool(false);	// Boolean False
                NumberOne2Char = Convert.ToString("01");	//Number one in two string characters
                NumberZero2Char = Convert.ToString("00");	//Number zero in two string characters
                NumberOneInteger = AsHelper.ToInt(1);	//Number one as integer
                NumberZeroInteger = AsHelper.ToInt(0);	//Number zero as integer
                ConstantNA = Convert.ToString("NA");	//Used to compare if seg option was not applicable for the product segment in setting basic premium due
                FunctionPI = AsHelper.ToDouble(3.141592);	//Returns the value of the constant PI
                SegmentTypeHospitalConfinementBenefit = AsHelper.ToInt(2);	//Segment Type for Hospital Confinement Benefit
                CONSTDeathBenefitOption01 = Convert.ToString("01");	//Option Type 01 (FV * 1.01 or Higher Face)
                CONSTDeathBenefitOption02 = Convert.ToString("02");	//Option Type 02 (Fixed Face)
                CONSTDeathBenefitOptionType01 = Convert.ToString("01");	//(FV * 1.01 or Higher Face)
                CONSTDeathBenefitOptionType02 = Convert.ToString("02");	//(Fixed Face)
                CONSTPremiumPayFrequency01 = Convert.ToString("01");	//Monthly Payment
                CONSTPremiumPayFrequency03 = Convert.ToString("03");	//Annual Payment
                CONSTPlanCode01 = Convert.ToString("01");	//Plan Code 01 (WL1 (8300) Cash Value Enhencement Rider)
                CONSTPlanCode12 = Convert.ToString("12");	//Plan Code 12 (Universal Life II)
                CONSTPlanCodeT10 = Convert.ToString("T10");	//Plan Code T10 (Extra Premium)
                CONSTPlanCodeT10RPB = Convert.ToString("T10RPB");	//Plan Code T10 RPB (Extra Premium)
                CONSTPlanCodeT15 = Convert.ToString("T15");	//Plan Code T15 (Extra Premium)
                CONSTPlanCodeT20 = Convert.ToString("T20");	//Plan Code T20 (Extra Premium)
                CONSTPlanCodeT30 = Convert.ToString("T30");	//Plan Code T30 (Extra Premium)
                CONSTSegmentType01 = Convert.ToString("01");	//Segment Type 01 (Basic)
                CONSTSegmentType02 = Convert.ToString("02");	//Segment Type 02 (Paid Up Insurance)
                CONSTSegmentType03 = Convert.ToString("03");	//Segment Type 03 (Automatic Premium Loan)
                CONSTSegmentOption01 = Convert.ToString("01");
                CONSTSegmentOption03 = Convert.ToString("03");
                CONSTSegmentOption02 = Convert.ToString("02");
                CONSTSegmentType04 = Convert.ToString("04");	//Segment Type 04 (Level Term With Paid Up Additions)
                CONSTSegmentType37 = Convert.ToString("37");	//Segment Type 37 (Level Term Rider - Benefit Amount)
                CONSTSegmentType01RPB = Convert.ToString("01");	//Segment Type 01 RPB (Basic)
                CONSTSegmentType35 = Convert.ToString("35");	//Segment Type 35 (Paid-Up Additions Rider)
                CONSTSegmentType20 = Convert.ToString("20");	//Segment Type 20 (Limited Period Disability Income Rider - Fixed Benefit)
                CONSTSegmentType07 = Convert.ToString("07");	//Segment Type 07 (Additional Levy Charge)
                CONSTSegmentType00 = Convert.ToString("00");	//Segment Type 00 (Premium Totals)
                CONSTSegmentPlanOption01 = Convert.ToString("01");	//Segment Plan Option 01 (Single Premium)
                CONSTSegmentPlanOption02 = Convert.ToString("02");	//Segment Plan Option 02 (Level Premium)
                CONSTSegmentPlanOption01LoanRate = Convert.ToString("01");	//Segment Plan Option 01 (Modified General)
                CONSTSegmentPlanOption02LoanRate = Convert.ToString("02");	//Segment Plan Option 02 (Fixed)
                CONSTSegmentPlanOption00 = Convert.ToString("00");
                CONSTSegmentPlanOption11 = Convert.ToString("11");	//Segment Plan Option 11 (Cash Value Enhancement Rider)
                CONSTSegmentPlanOption10 = Convert.ToString("10");	//Segment Plan Option 10 (Triple Protection Rider)
                CONSTSegmentType79 = Convert.ToString("79");	//Segment Type 79 (Accumlation Value of Endowment)
                CONSTCoverageOption01 = Convert.ToString("01");	//Coverage Option 01 (Incr. Coverage)
                CONSTCoverageOption04 = Convert.ToString("04");	//Coverage Option 04 (Level Coverage)
                CONSTCoverageOption71 = Convert.ToString("71");	//Coverage Option 71 (Decr. Coverage)
                CONSTCoverageOption34 = Convert.ToString("34");	//Coverage Option 34 (Decr. Benefit)
                CONSTModePremiumOption01 = Convert.ToString("01");	//Option 1 Mode
                CONSTModePremiumOption02 = Convert.ToString("02");	//Option 2 Mode
                CONSTModePremiumOption03 = Convert.ToString("03");	//Option 3 Mode
                CONSTModePremiumOption04 = Convert.ToString("04");	//Option 4 Mode
                CONSTModalType01 = Convert.ToString("01");	//Monthly Modal Type
                CONSTModalType02 = Convert.ToString("02");	//Annual Modal Type
                CONSTSegmentType34 = Convert.ToString("34");	//Option 34
                CONSTSegmentType300 = Convert.ToString("300");	//Segment Type 300 (Additional Basic Premium Only)
                CONSTSegmentType341 = Convert.ToString("341");	//Segment Type 341 (Paid Up Insurance)
                CONSTSegmentType301 = Convert.ToString("301");	//Segment Type 301 (Additional Premium Only)
                CONSTSegmentType340 = Convert.ToString("340");	//Segment Type 340 (Additional Basic Premium Only)
                CONSTSegmentType701 = Convert.ToString("701");	//Segment Type 701 (Partial Withdrawal)
                CONSTSegmentType700 = Convert.ToString("700");	//Segment Type 700 (Full Withdrawal)
                CONSTSegmentType3401 = Convert.ToString("3401");	//Segment Type 3401 (Reduced Paid-Up Insurance With Possible Incr Amt)
                CONSTSegmentType3402 = Convert.ToString("3402");	//Segment Type 3402 (Decreasing Term Incl Paid-Up-Additions/Benefit Rider)
                CONSTSegmentType3403 = Convert.ToString("3403");	//Segment Type 3403 (Reduced Paid-Up Insurance With Possible Incr Coverage)
                CONSTSegmentType131 = Convert.ToString("131");	//Segment Type 131 (Premium)
                CONSTSegmentType137 = Convert.ToString("137");	//Segment Type 137 (Decreasing Term)
                CONSTSegmentType520 = Convert.ToString("520");	//Segment Type 520 (Premium - Non-Qualified)
                CONSTSegmentType530 = Convert.ToString("530");	//Segment Type 530 (Premium - Qualified)
                CONSTSegmentType700_2 = Convert.ToString("700");	//Segment Type 700 (Partial Surrender Option)
                CONSTSegmentType701_2 = Convert.ToString("701");	//Segment Type 701 (Policy Surrendered Option)
                CONSTSegmentPlanOption01_03 = Convert.ToString("01");	//Segment Plan Option 01 (Monthly)
                CONSTOptionSetA02 = Convert.ToString("02");
                CONSTOptionSetB01 = Convert.ToString("01");
                CONSTOptionSetB02 = Convert.ToString("02");
                CONSTOptionSetB03 = Convert.ToString("03");
                CONSTOptionSetC01 = Convert.ToString("01");
                CONSTOptionSetC02 = Convert.ToString("02");
                CONSTDeathBenefitCode01 = Convert.ToString("01");	//Death Benefit Option Code 01
                CONSTDeathBenefitCode02 = Convert.ToString("02");	//Death Benefit Option Code 02
                CONSTDeathBenefitCode03 = Convert.ToString("03");	//Death Benefit Option Code 03
                CONSTDeathBenefitCode04 = Convert.ToString("04");	//Death Benefit Option Code 04
                CONSTDeathBenefitCode05 = Convert.ToString("05");	//Death Benefit Option Code 05 (Net Amount At Risk equals Face)
                CONSTSegmentPlanOption02_01 = Convert.ToString("01");	//Segment Plan Option 02 (Managed Account)
                CONSTSegmentPlanOption02_02 = Convert.ToString("02");	//Segment Plan Option 02 (Fixed Account)
                CONSTSegmentPlanOption02_03 = Convert.ToString("03");	//Segment Plan Option 02 (Automatic Loan)
                CONSTSegmentPlanOption02_04 = Convert.ToString("04");	//Segment Plan Option 02 (Systematic Withdrawal)
                CONSTSegmentType22 = Convert.ToString("22");	//Segment Type 22 (Comprehensive Hospital Confinement Benefit Rider)
                CONSTSegmentType34_P = Convert.ToString("34");	//Option 34
                CONSTSegmentType75 = Convert.ToString("75");	//Segment Type 75
                CONSTSegmentType76 = Convert.ToString("76");	//Segment Type 76
                CONSTSegmentType77 = Convert.ToString("77");	//Segment Type 77
                CONSTSegmentType78 = Convert.ToString("78");	//Segment Type 78
                CONSTSegmentType08 = Convert.ToString("08");	//Segment Type 08
                CONSTSegmentType80 = Convert.ToString("80");	//Segment Type 80
                CONSTCoverageOption01_2 = Convert.ToString("01");	//Option 01 (Level Benefit)
                CONSTCoverageOption02 = Convert.ToString("02");	//Option 02 (Decreasing Benefit)
                IntegerValue3 = AsHelper.ToInt(3);
                IntegerValue1 = AsHelper.ToInt(1);
                IntegerValue2 = AsHelper.ToInt(2);

                //=======================================================
                // SECTION 2: INITIALIZE MONTHLY VARIABLES
                //=======================================================
                FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                // FACE and FundValue are read fresh for each call, so they reflect whatever
                // earlier steps this month stored under these keys.
                FACE = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                // This value is read but does not enter the net amount at risk result below.
                SegmentsDataCollection = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");

                //=======================================================
                // SECTION 3: CALCULATE SCENARIO SPECIFIC NET AMOUNT AT RISK
                //=======================================================
                NetAmountAtRisk = NumberZero;
                InputArraysCollection = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
                // This empty list is replaced below by the list stored in the input arrays, so its
                // initial contents never matter.
                DeathBenefitOption = new System.Collections.Generic.List<string>(
                    AsHelper.ToInt(0));
                DeathBenefitOption.AddRange(
                    System.Linq.Enumerable.Repeat(
                    Convert.ToString(""),
                    AsHelper.ToInt(0)));
                // The stored list is used directly and holds one option code per illustration
                // month.
                DeathBenefitOption = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");
                IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
                // The option list is 0-based, while IllustrationMonth is 1-based.
                IllustrationMonthIndex = IllustrationMonth - IntegerOne;
                // The code is compared as a string, so "01" and "1" are different values.
                DeathBenefitOptionVal = Convert.ToString(AsHelper.ItemAtIndex((System.Collections.IList)DeathBenefitOption, AsHelper.ToInt(IllustrationMonthIndex)));
                // Codes 01 to 04 all use the same rule: face minus fund value, floored at zero.
                if (DeathBenefitOptionVal == CONSTDeathBenefitCode02 || DeathBenefitOptionVal == CONSTDeathBenefitCode01 || DeathBenefitOptionVal == CONSTDeathBenefitCode03 || DeathBenefitOptionVal == CONSTDeathBenefitCode04)
                {
                    // Example: face 100000 with fund value 30000 gives 70000. With fund value
                    // 120000 the difference is -20000, and the floor makes it 0.
                    NetAmountAtRisk = (double)AsHelper.MaxOf(NumberZero, FACE - FundValue);
                }
                // Code 05 sets the net amount at risk to the full face, whatever the fund value.
                if (DeathBenefitOptionVal == CONSTDeathBenefitCode05)
                {
                    NetAmountAtRisk = FACE;
                }
                // Written under "NAARKey" on the same collection object that is returned, so
                // callers holding either one see the value.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "NAARKey", NetAmountAtRisk);
                return ScenarioDataCollection;
            }
        }
    }
}
