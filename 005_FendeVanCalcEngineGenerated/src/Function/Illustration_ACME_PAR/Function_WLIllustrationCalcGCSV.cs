/*
 * Computes a guaranteed cash surrender value for each illustrated year of the base coverage. These
 * values, together with the rates they came from, are stored back into PremiumsDataCollection. The
 * base attributes and BaseAmount are read from that dictionary under fixed keys. The policy's
 * ProductShortName picks the rate table name. A rate request against that table at
 * IllustrationEffectiveDate, filtered by the base attributes, returns the per-year rates. Each
 * rate is scaled per thousand of BaseAmount and rounded to whole units. The dictionary passed in
 * is modified and returned as the same instance.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_WLIllustrationCalcGCSV
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, DateTime? IllustrationEffectiveDate, Dictionary<string, object> PremiumsDataCollection)
        {
            var BigAmountOfMoney = AsHelper.ToDouble(999999999999);// BigAmountOfMoney
            var LoopMin = AsHelper.ToInt(1);// LoopMin
            var One = AsHelper.ToDouble(1);// One
            var Zero = AsHelper.ToDouble(0);// Zero
            var ZeroInteger = AsHelper.ToInt(0);// ZeroInteger
            var NegOne = AsHelper.ToInt(-1);// NegOne
            var NegOneDecimal = AsHelper.ToDouble(-1);// NegOneDecimal
            var Checked = Convert.ToString("CHECKED");// Checked
            var Unchecked = Convert.ToString("UNCHECKED");// Unchecked
            var IsTrue = AsHelper.ToBool(true);// IsTrue
            var IsFalse = AsHelper.ToBool(false);// IsFalse
            var MortalityTable1998 = Convert.ToString("01");// MortalityTable1998
            var MortalityTable1980 = Convert.ToString("00");// MortalityTable1980
            var TableFlat = AsHelper.ToInt(1);// TableFlat
            var NoFlat = AsHelper.ToInt(0);// NoFlat
            var NA = Convert.ToString("NA");// NA
            var PI = AsHelper.ToDouble(3.141592);// PI
            var KillReturn = AsHelper.ToInt(2);// KillReturn
            var MortalityBasis1980CSO = Convert.ToString("01");// MortalityBasis1980CSO
            var MortalityBasis1958CSO = Convert.ToString("02");// MortalityBasis1958CSO
            var Gender0001 = Convert.ToString("01");// Gender0001
            var Gender0003 = Convert.ToString("03");// Gender0003
            var Gender3760 = Convert.ToString("01");// Gender3760
            var Gender6199 = Convert.ToString("12");// Gender6199
            var Gender99 = Convert.ToString("99");// Gender99
            var T10 = Convert.ToString("T10");// T10
            var T10RPB = Convert.ToString("T10RPB");// T10RPB
            var T15 = Convert.ToString("T15");// T15
            var T20 = Convert.ToString("T20");// T20
            var T30 = Convert.ToString("T30");// T30
            var Preferred = Convert.ToString("01");// Preferred
            var Standard = Convert.ToString("02");// Standard
            var Smoker = Convert.ToString("03");// Smoker
            var LivesTypeSingle = Convert.ToString("01");// LivesTypeSingle
            var LivesTypeSingle3 = Convert.ToString("03");// LivesTypeSingle3
            var LivesTypeJointMF = Convert.ToString("02");// LivesTypeJointMF
            var LivesTypeJointMF4 = Convert.ToString("04");// LivesTypeJointMF4
            var LivesTypeNone = Convert.ToString("00");// LivesTypeNone
            var MaturityAge = AsHelper.ToInt(100);// MaturityAge
            var MaxIssueAge85 = AsHelper.ToInt(85);// MaxIssueAge85
            var MaxIssueAge70 = AsHelper.ToInt(70);// MaxIssueAge70
            var MaxIssueAgeJoint70 = AsHelper.ToInt(70);// MaxIssueAgeJoint70
            var Duration20 = AsHelper.ToInt(20);// Duration20
            var Age55 = AsHelper.ToInt(55);// Age55
            var Duration10 = AsHelper.ToInt(10);// Duration10
            var Age60 = AsHelper.ToInt(60);// Age60
            var AgeJoint60 = AsHelper.ToInt(60);// AgeJoint60
            var Age70 = AsHelper.ToInt(70);// Age70
            var AgeJoint70 = AsHelper.ToInt(70);// AgeJoint70
            var Duration25 = AsHelper.ToInt(25);// Duration25
            var Age17 = AsHelper.ToInt(17);// Age17
            var Age18 = AsHelper.ToInt(18);// Age18
            var Age16 = AsHelper.ToInt(16);// Age16
            var MinIssueAge = AsHelper.ToInt(0);// MinIssueAge
            var InterestFactor = AsHelper.ToDouble(1.035);// InterestFactor
            var Duration8 = AsHelper.ToInt(8);// Duration8
            var Rate9Percent = AsHelper.ToDouble(0.09);// Rate9Percent
            var Code37 = Convert.ToString("37");// Code37
            var Code01 = Convert.ToString("01");// Code01
            var Code35 = Convert.ToString("35");// Code35
            var Code20 = Convert.ToString("20");// Code20
            var Code07 = Convert.ToString("07");// Code07
            var Indicator00A = Convert.ToString("00");// Indicator00A
            var Indicator01A = Convert.ToString("01");// Indicator01A
            var Indicator02A = Convert.ToString("02");// Indicator02A
            var Indicator00B = Convert.ToString("00");// Indicator00B
            var Indicator01B = Convert.ToString("01");// Indicator01B
            var Indicator02B = Convert.ToString("02");// Indicator02B
            var Indicator00C = Convert.ToString("00");// Indicator00C
            var NoCOIModification = Convert.ToString("04");// NoCOIModification
            var ModalPremiumFrequencyAnnual71 = Convert.ToString("71");// ModalPremiumFrequencyAnnual71
            var ModalPremiumFrequencySemiAnnual34 = Convert.ToString("34");// ModalPremiumFrequencySemiAnnual34
            var ModalPremiumFrequencyQuarterly01 = Convert.ToString("01");// ModalPremiumFrequencyQuarterly01
            var ModalPremiumFrequencyMonthlyEFT02 = Convert.ToString("02");// ModalPremiumFrequencyMonthlyEFT02
            var ModalPremiumFrequencyMonthlyCheck03 = Convert.ToString("03");// ModalPremiumFrequencyMonthlyCheck03
            var ModalPremiumFrequencyWeeklyBilled04 = Convert.ToString("04");// ModalPremiumFrequencyWeeklyBilled04
            var ModalPremiumFrequencyApproved = Convert.ToString("04");// ModalPremiumFrequencyApproved
            var Role_Insured = Convert.ToString("22");// Role_Insured
            var Role_Owner = Convert.ToString("34");// Role_Owner
            var Role_Payor = Convert.ToString("75");// Role_Payor
            var Role_PrimaryInsured = Convert.ToString("76");// Role_PrimaryInsured
            var Role_JointInsured = Convert.ToString("77");// Role_JointInsured
            var Role_Beneficiary = Convert.ToString("78");// Role_Beneficiary
            var Role_LivesIndicator = Convert.ToString("08");// Role_LivesIndicator
            var Role_Lives = Convert.ToString("80");// Role_Lives
            var Role_Gender = Convert.ToString("71");// Role_Gender
            var Hundred = AsHelper.ToDouble(100);// Hundred
            var CurrentSeriesJan08 = Convert.ToString("01");// CurrentSeriesJan08
            var CurrentSeriesJan0203 = Convert.ToString("02");// CurrentSeriesJan0203
            var CurrentSeriesJan0303 = Convert.ToString("03");// CurrentSeriesJan0303
            var NewSeriesJul08 = Convert.ToString("01");// NewSeriesJul08
            var NewSeriesJul0203 = Convert.ToString("02");// NewSeriesJul0203
            var NewSeriesJul0303 = Convert.ToString("03");// NewSeriesJul0303
            var NewSeriesJul04 = Convert.ToString("04");// NewSeriesJul04
            var NewSeriesJul05 = Convert.ToString("05");// NewSeriesJul05
            var CheckboxTypeCOIUltimate = Convert.ToString("52");// CheckboxTypeCOIUltimate
            var CheckboxTypeCOISelect = Convert.ToString("53");// CheckboxTypeCOISelect
            var COIUltimate_COISelect_FullClass = Convert.ToString("520");// COIUltimate_COISelect_FullClass
            var COIUltimate_COISelect_FlatExtra = Convert.ToString("530");// COIUltimate_COISelect_FlatExtra
            var IntendToMODA_CSO2001_LA = Convert.ToString("161");// IntendToMODA_CSO2001_LA
            var IntendToMODA = Convert.ToString("162");// IntendToMODA
            var IntendToMODA_CSO = Convert.ToString("163");// IntendToMODA_CSO
            var IntendToMODA_CSO2001 = Convert.ToString("164");// IntendToMODA_CSO2001
            var IntendToMODA_CSO9802 = Convert.ToString("1618");// IntendToMODA_CSO9802
            var BypassModalValidationFrequencyAnnual = Convert.ToString("06");// BypassModalValidationFrequencyAnnual
            var BypassModalValidationFrequencyMonthlyEFT = Convert.ToString("07");// BypassModalValidationFrequencyMonthlyEFT
            var BypassModalValidationFrequencyWeeklyBilled = Convert.ToString("08");// BypassModalValidationFrequencyWeeklyBilled
            var BypassModalValidationFrequencyMonthlyCheck = Convert.ToString("09");// BypassModalValidationFrequencyMonthlyCheck

            // Script Section
            int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            // These base values become the criteria of the rate request, so each must match the
            // form the rate table's criteria mapping expects.
            var BaseGender = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
            var BaseTobacco = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
            var BaseLivesType = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
            var BaseCOIType = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseCOITypeKey"));
            var BaseEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
            // BaseAmount is the face amount that each per-thousand rate is applied to.
            var BaseAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseAmountKey"));
            string GCSVRatingIndicator;
            GCSVRatingIndicator = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy,"ProductShortName")); //Had to convert the result into a String since the dynamic typrt was causing compiler issues.

            // All table names start empty. If ProductShortName matches neither branch below,
            // GCSVTableRateName is still empty when the rate request is created.
            string GCSVTableRateName = string.Empty;
            string GCSVRateName = string.Empty;
            string GCSVMortalityRateName = string.Empty;
            string CriteriaFemaleTableRateKey = string.Empty;
            string CriteriaRelevanceProductKey = string.Empty;
            string CriteriaFemaleRelevanceProductKey = string.Empty;
            string GCSVTableFlat = string.Empty;
            string GCSVTableFlatSingle = string.Empty;
            string GCSVTableRPU = string.Empty;
            // These two fields start at zero and take product-specific values in the branches.
            double GCSVTableMortImprovementScale_YMax = 0d;
            int GCSVTableMortImprovementScale_AgeMax = 0;
            List<double?> GCSVRateArray;

            // String == here is an ordinal, case-sensitive match on the product short name. The
            // two tests are separate ifs, but the names differ, so at most one branch runs.
            if (GCSVRatingIndicator == "SLF_SSPPL")
            {
                // In this branch, GCSVTableRateName set here is the table that the rate request
                // below reads its cash value rates from.
                GCSVTableRateName = Convert.ToString("SLF_SSPPL_CV");
                GCSVRateName = Convert.ToString("SLF_SSPPL_MORT_RATE");
                CriteriaRelevanceProductKey = Convert.ToString("SSPPL");
                CriteriaFemaleTableRateKey = Convert.ToString("SLF_SSPPL_NCPI_RATE");
                CriteriaFemaleRelevanceProductKey = Convert.ToString("SLF_WL_NCPI_BLENDED");
                GCSVMortalityRateName = Convert.ToString("SLF_SSPPL_NPR_RATE");
                GCSVTableFlat = Convert.ToString("SLF_SSPPL_JOINT_RATING");
                GCSVTableFlatSingle = Convert.ToString("SLF_SSPPL_SINGLE_RATING");
                GCSVTableRPU = Convert.ToString("SLF_SSPPL_RPU");
                GCSVTableMortImprovementScale_YMax = AsHelper.ToDouble(0.065);
                GCSVTableMortImprovementScale_AgeMax = AsHelper.ToInt(4);
            }

            // The PAR branch picks its own cash value table name. Its mortality rate name is the
            // same one the SSPPL branch sets.
            if (GCSVRatingIndicator == "SLF_PAR")
            {
                // For PAR products, this is the table name the rate request below receives.
                GCSVTableRateName = Convert.ToString("SLF_PAR_GCSV");
                GCSVRateName = Convert.ToString("SLF_PAR_MORT");
                CriteriaRelevanceProductKey = Convert.ToString("SPAR");
                CriteriaFemaleTableRateKey = Convert.ToString("SLF_PAR_NCPI");
                CriteriaFemaleRelevanceProductKey = Convert.ToString("SLF_WL_NCPI_BLENDED");
                GCSVMortalityRateName = Convert.ToString("SLF_SSPPL_NPR_RATE");
                GCSVTableFlat = Convert.ToString("SLF_PAR_JOINT_RATING");
                GCSVTableFlatSingle = Convert.ToString("SLF_PAR_SINGLE_RATING");
                var GCSVTableInterestMultiplierNSP = Convert.ToString("SLF_PAR_RPU_NSP");
                var GCSVTableInterestMultiplierRF = Convert.ToString("SLF_PAR_RPU_RF");
                var GCSVTableInterestMultiplier = AsHelper.ToDouble(0.035);
                var GCSVTableInterestTiming = AsHelper.ToDouble(0.0225);
                GCSVTableMortImprovementScale_YMax = AsHelper.ToDouble(0.025);
                var SpecAmt = AsHelper.ToDouble(250);
                var RFAmt = AsHelper.ToDouble(250);
                var SPPLAmt = AsHelper.ToDouble(1000);
                var URPPLAmt = AsHelper.ToDouble(1000);

                GCSVTableMortImprovementScale_AgeMax = AsHelper.ToInt(0);
                var GCSVTableMortImprovementScale_YModal2 = AsHelper.ToDouble(0.1);
            }

            GCSVRateArray = new List<double?>(AsHelper.ToInt(0)); GCSVRateArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
            // The request is created for the same date as both of its date arguments.
            // IllustrationEffectiveDate must be non-null, or .Value throws
            // InvalidOperationException. The using block disposes the request once the rates are
            // fetched.
            using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(GCSVTableRateName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                // Each criterion is set by mapping name from the base attributes read above. The
                // order here is the order they are applied to the request.
                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", BaseGender);
                rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", BaseTobacco);
                rateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", BaseLivesType);
                rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", BaseCOIType);
                // IssueAge is passed as the integer effective issue age, unlike the string
                // criteria above it.
                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", BaseEffIssueAge);
                // The kernel is asked for the rate cache again, and the rate list comes from the
                // request with LoopMin (1) and YearsToIllustrate as its bounds. The result
                // replaces the empty list created just above.
                GCSVRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, LoopMin, YearsToIllustrate);
            }

            List<double?> GUARCSVArray = new List<double?>();
            // The value list is sized from the rate list, so it has one entry per returned rate.
            AsHelper.Resize(ref GUARCSVArray, AsHelper.GetMinLength(GCSVRateArray));
            for (var i = 0; i < GUARCSVArray.Count; i++)
            {
                // Rates are per thousand of BaseAmount and are rounded to whole units. Example:
                // rate 12.345 with BaseAmount 250000 gives 12.345 × 250 = 3086.25, which rounds to
                // 3086. A null rate makes .Value throw.
                GUARCSVArray[i] = AsHelper.Round((GCSVRateArray[i].Value * BaseAmount * 0.001), 0);
            }
            // Both results are written under fixed keys, replacing any values already stored
            // there, so later steps read the raw rates and the scaled guaranteed values side by
            // side.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "CSVRateArrayKey", GCSVRateArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "GUARCSVArrayKey", GUARCSVArray);


            // The dictionary returned is the one passed in, now holding the two new entries.
            return PremiumsDataCollection;
        }
    }
}
