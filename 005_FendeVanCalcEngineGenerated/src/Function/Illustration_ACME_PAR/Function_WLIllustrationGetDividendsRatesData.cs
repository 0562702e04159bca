/*
 * Builds the dividend rate inputs for a whole-life illustration. It reads values from the policy,
 * the illustration input and the premium data, and asks the segment-rules function for the
 * coverage's COI, secondary COI and product types. It then pulls a series of rate arrays from the
 * rate cache and derives rated single-premium rates, dividend factors, capped enhanced COI rates
 * and flat default-rate arrays from them. Every rate request uses the illustration effective date
 * and is filtered by criteria drawn from those inputs, so the rules lookup must come before any
 * request. All results are written into the caller's dividends dictionary under fixed keys, and
 * that same dictionary is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Exceptions;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Stateless holder for Execute; nothing is kept between calls except the AsHelper instance.
    /// </summary>
    public static class Function_WLIllustrationGetDividendsRatesData
    {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first initialised, and used by
        /// every conversion, lookup, resize and rounding step in Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Fills DividendsInputDataCollection in place and returns it. The illustration and premium
        /// dictionaries are only read. illusCtx supplies the policy for the product check and is
        /// passed on to the segment-rules function.
        /// </summary>
        public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> IllustrationInputDataCollection, Dictionary<string, object> PremiumsDataCollection)
        {
            // Local constants converted through AsHelper; the later steps read intOne, constOne,
            // zero, intZero, livesTypeSingle and numOfHundred from this block.
            double System_Int64MaxValue = AsHelper.ToDouble(999999999999); 
            int intOne = AsHelper.ToInt(1);
            double constOne = AsHelper.ToDouble(1); 
            double zero = AsHelper.ToDouble((Double)0); 
            int intZero = AsHelper.ToInt(0);
            int intMunusOne = AsHelper.ToInt(-1);
            double minusOne = AsHelper.ToDouble(-1); 
            string checkConstant = System.Convert.ToString(@"CHECKED"); 
            string uncheckConstant = System.Convert.ToString(@"UNCHECKED"); 
            bool trueConstant = AsHelper.ToBool(true);
            bool falseConstant = AsHelper.ToBool(false);
            string termLifeType = System.Convert.ToString(@"01"); 
            string piggyBackPolicy = System.Convert.ToString(@"00"); 
            int intPolicyTypeOne = AsHelper.ToInt(1);
            int intPolicyTypeZero = AsHelper.ToInt(0);
            string illustrationNA = System.Convert.ToString(@"NA"); 
            double PI = AsHelper.ToDouble(3.141592); 
            int TwoIntVariable = AsHelper.ToInt(2);
            string guarAssump = System.Convert.ToString(@"01"); 
            string curDivScale = System.Convert.ToString(@"02"); 
            string UWClassJointStd = System.Convert.ToString(@"01"); 
            string UWClassSingle = System.Convert.ToString(@"03"); 
            string SIShortNameSingle = System.Convert.ToString(@"01"); 
            string SIShortNameJoint = System.Convert.ToString(@"12"); 
            string SIShortNameCurr = System.Convert.ToString(@"99"); 
            string coiTypeT10 = System.Convert.ToString(@"T10"); 
            string coiTypeT10RPB = System.Convert.ToString(@"T10RPB"); 
            string coiTypeT15 = System.Convert.ToString(@"T15"); 
            string coiTypeT20 = System.Convert.ToString(@"T20"); 
            string coiTypeT30 = System.Convert.ToString(@"T30"); 
            string coiTypeNonT = System.Convert.ToString(@"01"); 
            string coiTypeNonTad = System.Convert.ToString(@"02"); 
            string coiTypeT10NonTad = System.Convert.ToString(@"03"); 
            string coiTypeT10RPBTad = System.Convert.ToString(@"01"); 
            string coiTypeT10RPBSoP = System.Convert.ToString(@"03"); 
            string coiTypeT15T20T30Tad = System.Convert.ToString(@"02"); 
            string coiTypeT15T20T30NonTad = System.Convert.ToString(@"04"); 
            string baseNoTable = System.Convert.ToString(@"00"); 
            int intOneHundred = AsHelper.ToInt(100);
            int intEightyFive = AsHelper.ToInt(85);
            int intSeventy = AsHelper.ToInt(70);
            int intNegativeSeventy = AsHelper.ToInt(70);
            int intTwenty = AsHelper.ToInt(20);
            int intFiftyFive = AsHelper.ToInt(55);
            int intTen = AsHelper.ToInt(10);
            int intSixty = AsHelper.ToInt(60);
            int intNegativeSixty = AsHelper.ToInt(60);
            int intSeventyFive = AsHelper.ToInt(70);
            int intNegativeSeventyFive = AsHelper.ToInt(70);
            int intTwentyFive = AsHelper.ToInt(25);
            int intSeventeen = AsHelper.ToInt(17);
            int intEightteen = AsHelper.ToInt(18);
            int intSixteen = AsHelper.ToInt(16);
            int intMonthsInDivPeriod = AsHelper.ToInt(0);
            double annualToQuarterlyFactor = AsHelper.ToDouble(1.035); 
            int AonsetOfCoyMonthsDefault = AsHelper.ToInt(8);
            double taRateValueDefault = AsHelper.ToDouble(0.09); 
            string tableCode37 = System.Convert.ToString(@"37"); 
            string tableCode01 = System.Convert.ToString(@"01"); 
            string tableCode35 = System.Convert.ToString(@"35"); 
            string tableCode20 = System.Convert.ToString(@"20"); 
            string tableCode07 = System.Convert.ToString(@"07"); 
            string roleNameIns = System.Convert.ToString(@"00"); 
            string strInsuredJointClt = System.Convert.ToString(@"01"); 
            string strInsuredSingleClt = System.Convert.ToString(@"02"); 
            string roleNameContractHolder = System.Convert.ToString(@"00"); 
            string roleNameOwner = System.Convert.ToString(@"01"); 
            string roleNameFunder = System.Convert.ToString(@"02"); 
            string roleNameSubrogated = System.Convert.ToString(@"00"); 
            string roleNameOccupationCoverage = System.Convert.ToString(@"04"); 
            string shortNameTA = System.Convert.ToString(@"71"); 
            string coiTypeT10RPBTables = System.Convert.ToString(@"34"); 
            string livesTypeSingle = System.Convert.ToString(@"01"); 
            string livesTypeJointEqual = System.Convert.ToString(@"02"); 
            string livesTypeFirstToDie = System.Convert.ToString(@"03"); 
            string livesTypeSecondToDie = System.Convert.ToString(@"04"); 
            string basicInArea_SOFor = System.Convert.ToString(@"04"); 
            string outAreaSOMinusTotAllUnitReduc = System.Convert.ToString(@"22"); 
            string unitReducValueInNso = System.Convert.ToString(@"34"); 
            string enhancedCoiRate = System.Convert.ToString(@"75"); 
            string taCoiTableRating = System.Convert.ToString(@"76"); 
            string taCoiLimitFactor = System.Convert.ToString(@"77"); 
            string taCoiWeightedRating = System.Convert.ToString(@"78"); 
            string polFeeValueNso = System.Convert.ToString(@"08"); 
            string waiverOfPrem = System.Convert.ToString(@"80"); 
            string taRate = System.Convert.ToString(@"71"); 
            double numOfHundred = AsHelper.ToDouble(100); 
            string pAndIType_InforceIll = System.Convert.ToString(@"01"); 
            string pAndIType_FilteredRecords = System.Convert.ToString(@"02"); 
            string pAndIType_ProposedVsTarget = System.Convert.ToString(@"03"); 
            string dividendOption_primaryBarC = System.Convert.ToString(@"01"); 
            string dividendOption_ProposedBarC = System.Convert.ToString(@"02"); 
            string dividendOption_ODRBarC = System.Convert.ToString(@"03"); 
            string dividendOption_InforceBarC = System.Convert.ToString(@"04"); 
            string dividendOption_Custom1 = System.Convert.ToString(@"05"); 
            string NCPIRateInDivArray = System.Convert.ToString(@"52"); 
            string NCPIRateInDivIntArray = System.Convert.ToString(@"53"); 
            string termLifeAfterCoyNCPIRateArrayloanBal = System.Convert.ToString(@"520"); 
            string termLifeAfterCoyNCPIRateArray = System.Convert.ToString(@"530"); 
            string merInt161 = System.Convert.ToString(@"161"); 
            string merInt162 = System.Convert.ToString(@"162"); 
            string merInt163 = System.Convert.ToString(@"163"); 
            string merInt164 = System.Convert.ToString(@"164"); 
            string merInt1618 = System.Convert.ToString(@"1618"); 
            string illTypeIllCompare1 = System.Convert.ToString(@"06"); 
            string illTypeIllCompare2 = System.Convert.ToString(@"07"); 
            string illTypeIllCompare3 = System.Convert.ToString(@"08"); 
            string illTypeIllCompare4 = System.Convert.ToString(@"09"); 
            // Product short name read from the policy through IPolicyTool; it selects which
            // product block below runs, and a name matching neither block leaves both default
            // rates at 0.0.
            string productIdWL = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
            // These two defaults feed RPUGuarIntRateArray and DODInterestRateArray; they stay 0.0
            // unless the second product block assigns them.
            double pua_odr_default = 0.0;
            double bar_odr_default = 0.0;
            // Every value declared inside this block is scoped to it, so none of it reaches the
            // rate requests or the results below.
            if (productIdWL == "SLF_SSPPL") {
                string cashValueMerLine = System.Convert.ToString(@"SLF_SSPPL_CV");
                string mortRateRateSet = System.Convert.ToString(@"SLF_SSPPL_MORT_RATE");
                string COISecondaryTable = System.Convert.ToString(@"SSPPL");
                string NCPIRateRateSet = System.Convert.ToString(@"SLF_SSPPL_NCPI_RATE");
                string NCPIRateTA = System.Convert.ToString(@"SLF_WL_NCPI_BLENDED");
                string NPRRateRateSet = System.Convert.ToString(@"SLF_SSPPL_NPR_RATE");
                string percentNPRSI_JoinRateSet = System.Convert.ToString(@"SLF_SSPPL_JOINT_RATING");
                string percentNPRSI_SingleRateSet = System.Convert.ToString(@"SLF_SSPPL_SINGLE_RATING");
                string RPURateRateSet = System.Convert.ToString(@"SLF_SSPPL_RPU");
                double pua_odr_default_RPU = AsHelper.ToDouble(0.065); 
                int merMortality = AsHelper.ToInt(4);
            }
            // Only the two default-rate assignments in this block outlive it; with them, each PUA
            // guaranteed rate becomes 0.035 and each DOD rate becomes 0.0225.
            if (productIdWL == "SLF_PAR") {
                string cashValueMerLine = System.Convert.ToString(@"SLF_PAR_GCSV");
                string mortRateRateSet = System.Convert.ToString(@"SLF_PAR_MORT");
                string COISecondaryTable = System.Convert.ToString(@"SPAR");
                string NCPIRateRateSet = System.Convert.ToString(@"SLF_PAR_NCPI");
                string NCPIRateTA = System.Convert.ToString(@"SLF_WL_NCPI_BLENDED");
                string NPRRateRateSet = System.Convert.ToString(@"SLF_SSPPL_NPR_RATE");
                string percentNPRSI_JoinRateSet = System.Convert.ToString(@"SLF_PAR_JOINT_RATING");
                string percentNPRSI_SingleRateSet = System.Convert.ToString(@"SLF_PAR_SINGLE_RATING");
                string RateRPURateSetSinglePay = System.Convert.ToString(@"SLF_PAR_RPU_NSP");
                string RateRPURateSetRegular = System.Convert.ToString(@"SLF_PAR_RPU_RF");
                pua_odr_default = AsHelper.ToDouble(0.035); 
                bar_odr_default = AsHelper.ToDouble(0.0225); 
                double pua_odr_default_RPU = AsHelper.ToDouble(0.025); 
                double pua_rlb_NSP = AsHelper.ToDouble(250); 
                double bar_rlb_NSP = AsHelper.ToDouble(250); 
                double pua_rlb = AsHelper.ToDouble(1000); 
                double bar_rlb = AsHelper.ToDouble(1000); 
                int merMortality = AsHelper.ToInt(0);
                double tableTenRPBDefaultBasicArea_SON = AsHelper.ToDouble(0.1); 
            }
            // Used as the end of the period range for most rate requests and as the length of the
            // constant-rate arrays built below.
            int durationInMonths = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
            // Every rate request passes .Value as both of its dates, so a null effective date
            // makes the first request throw InvalidOperationException.
            DateTime? illustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
            int amount = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseAmountKey"));
            string gender = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
            string tobacco = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
            string livesType = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
            // Issue age is a criterion for several rate lookups and the start of the age range for
            // the PUA rating factors.
            int issueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
            
            // Table rating expressed as an extra fraction over standard; it decides whether rated
            // PUA factors are fetched and scales the enhanced COI rates.
            double rpuTableRatingInPer = 0.0;
            // For a single life, the first stored role rating is a multiplier, so one is
            // subtracted: 1.5 becomes 0.5, and a standard 1.0 becomes 0.
            if(livesType == livesTypeSingle)
            {
                List<double?> initRolePermTableRating_Array = new List<double?>(AsHelper.ToInt(0));
                initRolePermTableRating_Array.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
                List<double?> rolePermTableRating_Array = new List<double?>(initRolePermTableRating_Array);
                // The stored value replaces the empty placeholder list built just before, and it
                // must be a List<double?> for the cast to succeed.
                rolePermTableRating_Array =(List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey");
                rpuTableRatingInPer = AsHelper.ToDouble(AsHelper.ItemAtIndex(rolePermTableRating_Array, 0));
                rpuTableRatingInPer -= constOne;
            }
            // For joint lives, the joint rating percent is used as it stands, with nothing
            // subtracted.
            if(livesType != livesTypeSingle)
            {
                rpuTableRatingInPer = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
            }
            // Rating in whole percent, used as the Mortality criterion of the PUA rating-factor
            // request; 0.5 times 100 gives "50".
            string strRPURating = AsHelper.ToText(AsHelper.ToInteger(rpuTableRatingInPer*numOfHundred));
            
            string baseShortName = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseShortNameKey"));
            // Segment rules for the base coverage; the COI, secondary COI and product types taken
            // from them are the lookup keys for the rate requests below.
            Dictionary<string, object> rulesFromMap = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, baseShortName);
            string COIType = System.Convert.ToString(AsHelper.ItemAtIndex(rulesFromMap, "COITypeFromMap"));
            string COIPeriodType  = System.Convert.ToString(AsHelper.ItemAtIndex(rulesFromMap, "COIPeriodTypeFromMap"));
            string COISecondaryType = System.Convert.ToString(AsHelper.ItemAtIndex(rulesFromMap, "COISecondaryTypeFromMap"));
            string ProductType = System.Convert.ToString(AsHelper.ItemAtIndex(rulesFromMap, "ProductTypeFromMap"));
            // divIntRateSet names the rate set for each request below and is reassigned before
            // each one.
            string divIntRateSet = System.Convert.ToString(@"SLF_PAR_DIV_INT");
            string coverageType = System.Convert.ToString(@"BASE");
            List<double?> initBaseDividendIntRateArray = new List<double?>(AsHelper.ToInt(0));
            initBaseDividendIntRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            List<double?> baseDividendIntRateArray = new List<double?>(initBaseDividendIntRateArray);
            // Each using block builds a request, sets its criteria, reads the array between the
            // given start (intOne here) and end (durationInMonths), and disposes the request
            // afterwards.
            using (RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(divIntRateSet, illustrationEffectiveDate.Value, illustrationEffectiveDate.Value)) 
            {
                request.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                request.RateCriteria.SetCriteriaFromMapping("CoverageType", coverageType);
                baseDividendIntRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(request, intOne, durationInMonths);
            }
            divIntRateSet = System.Convert.ToString(@"SLF_PAR_DIV_INT");
            // Same rate set as the base request; only the CoverageType criterion changes, which
            // gives the PUA interest rates.
            coverageType = System.Convert.ToString(@"PUA");
            List<double?> initPUADividendIntRateArray = new List<double?>(AsHelper.ToInt(0));
            initPUADividendIntRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            List<double?> PUADividendIntRateArray = new List<double?>(initPUADividendIntRateArray);
            using (RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(divIntRateSet, illustrationEffectiveDate.Value, illustrationEffectiveDate.Value)) 
            {
                request.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                request.RateCriteria.SetCriteriaFromMapping("CoverageType", coverageType);
                PUADividendIntRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(request, intOne, durationInMonths);
            }
            // Base other-dividend rates are looked up by insured profile: gender, tobacco, lives
            // type, COI type and issue age.
            divIntRateSet = System.Convert.ToString(@"SLF_PAR_DIV_BASE");
            List<double?> initBaseOtherDivRateArray = new List<double?>(AsHelper.ToInt(0));
            initBaseOtherDivRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            List<double?> baseOtherDivRateArray = new List<double?>(initBaseOtherDivRateArray);
            using (RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(divIntRateSet, illustrationEffectiveDate.Value, illustrationEffectiveDate.Value)) 
            {
                request.RateCriteria.SetCriteriaFromMapping("Gender", gender);
                request.RateCriteria.SetCriteriaFromMapping("Tobacco", tobacco);
                request.RateCriteria.SetCriteriaFromMapping("LivesType", livesType);
                request.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                request.RateCriteria.SetCriteriaFromMapping("IssueAge", issueAge);
                baseOtherDivRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(request, intOne, durationInMonths);
            }
            // Dividend fund rates use the same five profile criteria as the base other-dividend
            // rates.
            divIntRateSet = System.Convert.ToString(@"SLF_PAR_DIV_FUND");
            List<double?> initDivFundRateArray = new List<double?>(AsHelper.ToInt(0));
            initDivFundRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            List<double?> divFundRateArray = new List<double?>(initDivFundRateArray);
            using (RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(divIntRateSet, illustrationEffectiveDate.Value, illustrationEffectiveDate.Value)) 
            {
                request.RateCriteria.SetCriteriaFromMapping("Gender", gender);
                request.RateCriteria.SetCriteriaFromMapping("Tobacco", tobacco);
                request.RateCriteria.SetCriteriaFromMapping("LivesType", livesType);
                request.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                request.RateCriteria.SetCriteriaFromMapping("IssueAge", issueAge);
                divFundRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(request, intOne, durationInMonths);
            }
            // The base guaranteed interest rate comes from the segment rules, not the rate cache,
            // and is repeated durationInMonths times; 0.04 over 10 periods gives ten entries of
            // 0.04.
            double baseDividendInterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(rulesFromMap, "DivBaseGIntRateFromMap"));
            List<double?> GDEDividendIntRateArray = new List<double?>(AsHelper.ToInt(durationInMonths));
            GDEDividendIntRateArray.AddRange(Enumerable.Repeat<double?>(new double?(baseDividendInterestRate), AsHelper.ToInt(durationInMonths)));
            // Base grading factors are keyed by COI type, issue age and tobacco only; gender and
            // lives type are not criteria here.
            divIntRateSet = System.Convert.ToString(@"SLF_PAR_BASE_GF");
            List<double?> initBaseGradingFactorArray = new List<double?>(AsHelper.ToInt(0));
            initBaseGradingFactorArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            List<double?> baseGradingFactorArray = new List<double?>(initBaseGradingFactorArray);
            using (RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(divIntRateSet, illustrationEffectiveDate.Value, illustrationEffectiveDate.Value)) 
            {
                request.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                request.RateCriteria.SetCriteriaFromMapping("IssueAge", issueAge);
                request.RateCriteria.SetCriteriaFromMapping("Tobacco", tobacco);
                baseGradingFactorArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(request, intOne, durationInMonths);
            }
            // PUA other-dividend rates use the same profile criteria as the base other-dividend
            // rates.
            divIntRateSet = System.Convert.ToString(@"SLF_PAR_PUA_ODR");
            List<double?> initPUAOtherDivRateArray = new List<double?>(AsHelper.ToInt(0));
            initPUAOtherDivRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            List<double?> PUAOtherDivRateArray = new List<double?>(initPUAOtherDivRateArray);
            using (RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(divIntRateSet, illustrationEffectiveDate.Value, illustrationEffectiveDate.Value)) 
            {
                request.RateCriteria.SetCriteriaFromMapping("Gender", gender);
                request.RateCriteria.SetCriteriaFromMapping("Tobacco", tobacco);
                request.RateCriteria.SetCriteriaFromMapping("LivesType", livesType);
                request.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                request.RateCriteria.SetCriteriaFromMapping("IssueAge", issueAge);
                PUAOtherDivRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(request, intOne, durationInMonths);
            }
            // The NSP rates are keyed by the secondary COI type instead of COIType, and their
            // range starts at intZero, while the other requests start at intOne.
            divIntRateSet = System.Convert.ToString(@"SLF_PAR_PUA_NSP");
            List<double?> initPUA_NSP_RateArray = new List<double?>(AsHelper.ToInt(0));
            initPUA_NSP_RateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            List<double?> PUA_NSP_RateArray = new List<double?>(initPUA_NSP_RateArray);
            using (RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(divIntRateSet, illustrationEffectiveDate.Value, illustrationEffectiveDate.Value)) 
            {
                request.RateCriteria.SetCriteriaFromMapping("Gender", gender);
                request.RateCriteria.SetCriteriaFromMapping("Tobacco", tobacco);
                request.RateCriteria.SetCriteriaFromMapping("LivesType", livesType);
                request.RateCriteria.SetCriteriaFromMapping("COIType", COISecondaryType);
                request.RateCriteria.SetCriteriaFromMapping("IssueAge", issueAge);
                PUA_NSP_RateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(request, intZero, durationInMonths);
            }
            // Set to the product's PUA default before the guaranteed-rate array is filled, so that
            // array is all 0.035 for the second product and all zeros otherwise.
            double baseInterestRate = zero;
            baseInterestRate = pua_odr_default;
            List<double?> RPUGuarIntRateArray = new List<double?>(AsHelper.ToInt(durationInMonths));
            RPUGuarIntRateArray.AddRange(Enumerable.Repeat<double?>(new double?(baseInterestRate), AsHelper.ToInt(durationInMonths)));
            // PUA grading factors are keyed only by COI type and issue age.
            divIntRateSet = System.Convert.ToString(@"SLF_PAR_PUA_GF");
            List<double?> initPUAGradingFactorArray = new List<double?>(AsHelper.ToInt(0));
            initPUAGradingFactorArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            List<double?> PUAGradingFactorArray = new List<double?>(initPUAGradingFactorArray);
            using (RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(divIntRateSet, illustrationEffectiveDate.Value, illustrationEffectiveDate.Value)) 
            {
                request.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                request.RateCriteria.SetCriteriaFromMapping("IssueAge", issueAge);
                PUAGradingFactorArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(request, intOne, durationInMonths);
            }
            // Default of durationInMonths + 1 zeros, kept when there is no extra rating, so each
            // rated NSP rate below then equals the unrated one.
            List<double?> initPUARatingFactorArray = new List<double?>(AsHelper.ToInt(durationInMonths + intOne));
            initPUARatingFactorArray.AddRange(Enumerable.Repeat<double?>(new double?(zero), AsHelper.ToInt(durationInMonths + intOne)));
            List<double?> PUARatingFactorArray= new List<double?>(initPUARatingFactorArray);
            // Rating factors are fetched only for a positive extra rating; a zero or negative
            // rating keeps the zero defaults.
            if(rpuTableRatingInPer > zero)
            {
                divIntRateSet = System.Convert.ToString(@"SLF_PAR_PUA_RF");
                using (RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(divIntRateSet, illustrationEffectiveDate.Value, illustrationEffectiveDate.Value)) 
                {
                    request.RateCriteria.SetCriteriaFromMapping("Gender", gender);
                    request.RateCriteria.SetCriteriaFromMapping("Tobacco", tobacco);
                    request.RateCriteria.SetCriteriaFromMapping("LivesType", livesType);
                    // This request passes the product type as the COIType criterion and adds the
                    // rating percent as Mortality, over ages issueAge to issueAge +
                    // durationInMonths.
                    request.RateCriteria.SetCriteriaFromMapping("COIType", ProductType);
                    request.RateCriteria.SetCriteriaFromMapping("Mortality", strRPURating);
                    PUARatingFactorArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(request, issueAge, issueAge+durationInMonths);
                }
            }
            List<double?> initRatedPUA_NSPRateArray = new List<double?>(AsHelper.ToInt(0));
            initRatedPUA_NSPRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            List<double?> ratedPUA_NSPRateArray = new List<double?>(initRatedPUA_NSPRateArray);
            // Sized to the shorter of the NSP and rating-factor arrays, so the loop stays within
            // both.
            AsHelper.Resize(ref ratedPUA_NSPRateArray, AsHelper.GetMinLength( new IList[] {PUA_NSP_RateArray,PUARatingFactorArray}));
            for(int ratingFactorArrayIndex = 0; ratingFactorArrayIndex < ratedPUA_NSPRateArray.Count; ratingFactorArrayIndex++)
            {
                // Applies the extra rating multiplicatively: an NSP rate of 400 with a factor of
                // 0.25 gives 400 × 1.25 = 500.
                ratedPUA_NSPRateArray[ratingFactorArrayIndex]= PUA_NSP_RateArray[ratingFactorArrayIndex].Value * (constOne+AsHelper.ToDouble(PUARatingFactorArray[ratingFactorArrayIndex].Value));
            }
            List<double?> initDividendFactorArray = new List<double?>(AsHelper.ToInt(0));
            initDividendFactorArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            List<double?> dividendFactorArray = new List<double?>(initDividendFactorArray);
            // One dividend factor per rated NSP rate, so this array has the same length as
            // ratedPUA_NSPRateArray.
            AsHelper.Resize(ref dividendFactorArray, AsHelper.GetMinLength( new IList[] {ratedPUA_NSPRateArray}));
            for(int ratingFactorArrayIndex1 = 0; ratingFactorArrayIndex1 < dividendFactorArray.Count; ratingFactorArrayIndex1++)
            {
                // The factor is 1000 divided by the rated rate, floored at one and rounded to five
                // places: a rate of 400 gives 2.5, while 1500 gives 0.66667, which is raised to 1.
                dividendFactorArray[ratingFactorArrayIndex1]= AsHelper.Round(AsHelper.MaxOf(constOne, 1000 / AsHelper.ToDouble(ratedPUA_NSPRateArray[ratingFactorArrayIndex1].Value)), 5);
            }
            // Switches baseInterestRate to the product's DOD default, which is added to every
            // entry of the zero-filled array below.
            baseInterestRate = bar_odr_default;
            List<double?> initDODInterestRateArray = new List<double?>(AsHelper.ToInt(durationInMonths));
            initDODInterestRateArray.AddRange(Enumerable.Repeat<double?>(new double?(zero), AsHelper.ToInt(durationInMonths)));
            List<double?> DODInterestRateArray = new List<double?>(initDODInterestRateArray);
            // Sizing the array by its own length keeps its count at durationInMonths.
            AsHelper.Resize(ref DODInterestRateArray, AsHelper.GetMinLength( new IList[] {DODInterestRateArray}));
            for(int ratingFactorArrayIndex2 = 0; ratingFactorArrayIndex2 < DODInterestRateArray.Count; ratingFactorArrayIndex2++)
            {
                // Each entry starts at zero, so the result is the default rate itself: 0.0225 for
                // the second product and 0 otherwise.
                DODInterestRateArray[ratingFactorArrayIndex2]= AsHelper.ToDouble(DODInterestRateArray[ratingFactorArrayIndex2].Value) + baseInterestRate;
            }
            // Written out as zero for every product.
            double premiumTaxRate = zero;
            List<double?> initTA_COIRateArray = new List<double?>(AsHelper.ToInt(0));
            initTA_COIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            List<double?> TA_COIRateArray = new List<double?>(initTA_COIRateArray);
            // TA COI rates read from the premium data; the stored value must be a List<double?>
            // for the cast to succeed.
            TA_COIRateArray =(List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TA_COIRateArrayKey");
            // Turns the extra rating back into a multiplier and scales it per thousand: an extra
            // 0.5 gives 1.5 × 0.001 = 0.0015.
            double TableRatingWeighted = (rpuTableRatingInPer+constOne)*0.001;
            List<double?> initEnhanceCOIRateArray = new List<double?>(AsHelper.ToInt(0));
            initEnhanceCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            List<double?> EnhanceCOIRateArray = new List<double?>(initEnhanceCOIRateArray);
            // One enhanced rate per TA COI rate.
            AsHelper.Resize(ref EnhanceCOIRateArray, AsHelper.GetMinLength( new IList[] {TA_COIRateArray}));
            for(int taCOIRateArrayIndex = 0; taCOIRateArrayIndex < EnhanceCOIRateArray.Count; taCOIRateArrayIndex++)
            {
                // The scaled rate is capped at one: a TA COI rate of 200 with weight 0.0015 gives
                // 0.3, while 800 gives 1.2 and is capped at 1.
                EnhanceCOIRateArray[taCOIRateArrayIndex]= AsHelper.MinOf(constOne, AsHelper.ToDouble(TA_COIRateArray[taCOIRateArrayIndex].Value)*TableRatingWeighted);
            }
            
            // Results are stored under fixed keys; the guaranteed-rate arrays are stored under
            // different names, with GDEDividendIntRateArray going to BaseGuarIntRateArrayKey and
            // RPUGuarIntRateArray to PUAGuarIntRateArrayKey.
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "BaseDividendIntRateArrayKey", baseDividendIntRateArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "PUADividendIntRateArrayKey", PUADividendIntRateArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "BaseOtherDivRateArrayKey", baseOtherDivRateArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "DivFundRateArrayKey", divFundRateArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "BaseGuarIntRateArrayKey", GDEDividendIntRateArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "BaseGradingFactorArrayKey", baseGradingFactorArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "PUAOtherDivRateArrayKey", PUAOtherDivRateArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "PUA_NSP_RateArrayKey", PUA_NSP_RateArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "PUAGuarIntRateArrayKey", RPUGuarIntRateArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "PUAGradingFactorArrayKey", PUAGradingFactorArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "PUARatingFactorArrayKey", PUARatingFactorArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "RatedPUA_NSPRateArrayKey", ratedPUA_NSPRateArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "DividendFactorArrayKey", dividendFactorArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "EnhanceCOIRateArrayKey", EnhanceCOIRateArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "DODInterestRateArrayKey", DODInterestRateArray);
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "PremiumTaxRateKey", premiumTaxRate);
            
            // The caller's own dictionary is returned, so the caller's reference already holds
            // every entry written above.
            return DividendsInputDataCollection;
        }
    }
}
