/*
 * Works out one segment's ADB rate and premium schedules and stores them in the shared premiums
 * collection. It reads several inputs: the segment's amount, effective issue age, short name and
 * owners from the segment collection; the first role's permanent table rating from the roles
 * collection; and the illustration length from the premiums collection. A single rate is fetched
 * once by issue age from the rate table named in the segment rules. That rate is repeated for each
 * illustrated year until attained age 70, scaled by the table rating, turned into an annual
 * premium per thousand of amount, then cut to a monthly figure. The three arrays are stored under
 * primary or secondary keys by the owner's position in the client list, so PremiumsDataCollection
 * is both input and output.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{ 
    public static class Function_WLIllustrationCalcADBPremium
    {
        #region AsHelper
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first used, and shared by every
        /// call. It does the conversions, keyed lookups, rounding, truncation and collection writes
        /// below.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        #endregion
        #region Functions
        /// <summary>
        /// Preconditions: IllustrationEffectiveDate must have a value, because .Value is read for
        /// the rate request. SegmentRolesGUIDArray must supply a role at index 0. The segment
        /// collection must hold entries keyed by SegmentGUID. The method returns the same
        /// PremiumsDataCollection instance it was given, after writing the ADB arrays into it.
        /// </summary>
        public static Dictionary<string, object> Execute(
			            IllustrationContext illusCtx,
			            String SegmentGUID,
			            List<String> SegmentRolesGUIDArray,
			            Nullable<DateTime> IllustrationEffectiveDate,
			            Dictionary<string, object> RolesDataCollection,
			            Dictionary<string, object> PremiumsDataCollection,
			            Dictionary<string, object> SegmentsDataCollection
			)
        {
            double BILLION_DOLLARS = AsHelper.ToDouble(999999999999L) ;
            int ONE = AsHelper.ToInt(1) ;
            double ONE_DOLLAR = AsHelper.ToDouble(1) ;
            double ZERO_DOLLARS = AsHelper.ToDouble(0) ;
            int ZERO = AsHelper.ToInt(0) ;
            int MINUS_ONE = AsHelper.ToInt(-1) ;
            double MINUS_ONE_DOLLAR = AsHelper.ToDouble(-1) ;
            String CHECKED = Convert.ToString("CHECKED") ;
            String UNCHECKED = Convert.ToString("UNCHECKED") ;
            bool TRUE = AsHelper.ToBool(true) ;
            bool FALSE = AsHelper.ToBool(false) ;
            String ANY_VALUE = Convert.ToString("01") ;
            String UNKNOWN = Convert.ToString("00") ;
            int BASE = AsHelper.ToInt(1) ;
            int RIDER = AsHelper.ToInt(0) ;
            String PRODUCTNAMEENUM = Convert.ToString("NA") ;
            double PI = AsHelper.ToDouble(3.141592) ;
            int TWO = AsHelper.ToInt(2) ;
            String SINGLE_LIFE = Convert.ToString("01") ;
            String JOINT_LIFE = Convert.ToString("02") ;
            String SMOKER = Convert.ToString("01") ;
            String NON_SMOKER = Convert.ToString("03") ;
            String STANDARD_NON_SMOKER = Convert.ToString("01") ;
            String STANDARD_SMOKER = Convert.ToString("12") ;
            String JUVENILE = Convert.ToString("99") ;
            String TERM10 = Convert.ToString("T10") ;
            String TERM10RPB = Convert.ToString("T10RPB") ;
            String TERM15 = Convert.ToString("T15") ;
            String TERM20 = Convert.ToString("T20") ;
            String TERM30 = Convert.ToString("T30") ;
            String MALE = Convert.ToString("01") ;
            String FEMALE = Convert.ToString("02") ;
            String UNISEX = Convert.ToString("03") ;
            String NONSMOKER = Convert.ToString("01") ;
            String SMOKER1 = Convert.ToString("03") ;
            String SMOKER2 = Convert.ToString("02") ;
            String UNDERWRITING = Convert.ToString("04") ;
            String NONE = Convert.ToString("00") ;
            int MAXIMUM_ATTAINED_AGE = AsHelper.ToInt(100) ;
            int MAXRPBIncreaseSmokerAge = AsHelper.ToInt(85) ;
            // Attained-age cutoff used by the yearly loop: from age 70 onward the ADB rate stored
            // for a year becomes zero.
            int MAXRPBIncreaseNonSmokerAge = AsHelper.ToInt(70) ;
            int MAXYRTIncreaseAge = AsHelper.ToInt(70) ;
            int MAXRPBIncreaseDurationSmoker = AsHelper.ToInt(20) ;
            int MAXYRTIncreaseDurationSmoker = AsHelper.ToInt(55) ;
            int MAXRPBIncreaseDurationNonSmoker = AsHelper.ToInt(10) ;
            int MAXYRTIncreaseDurationNonSmoker = AsHelper.ToInt(60) ;
            int MAXRPBDecreaseDurationSmoker = AsHelper.ToInt(60) ;
            int MAXYRTDecreaseDurationSmoker = AsHelper.ToInt(70) ;
            int MAXRPBDecreaseDurationNonSmoker = AsHelper.ToInt(70) ;
            int MAXRPBDecreaseAgeSmoker = AsHelper.ToInt(25) ;
            int MAXRPBDecreaseAgeNonSmoker = AsHelper.ToInt(17) ;
            int MAXYRTDecreaseAgeSmoker = AsHelper.ToInt(18) ;
            int MAXYRTDecreaseAgeNonSmoker = AsHelper.ToInt(16) ;
            int RPBDurationDecreaseSchedule = AsHelper.ToInt(9) ;
            double YEARLY_STATUTORY_INTEREST_COMPOUND = AsHelper.ToDouble(1.035) ;
            int MAXRPBDurationFromIssueAgeBreak = AsHelper.ToInt(8) ;
            // Multiplier applied below to each rounded annual ADB premium to give the monthly
            // premium, e.g. 60.00 × 0.09 = 5.40.
            double MAXRPB_PERCENTAGE_PER_YEAR = AsHelper.ToDouble(0.09) ;
            String YRTTerm25 = Convert.ToString("37") ;
            String YRTTerm30 = Convert.ToString("01") ;
            String YRTTerm35 = Convert.ToString("35") ;
            String YRTTerm40 = Convert.ToString("20") ;
            String YRTTerm45 = Convert.ToString("07") ;
            String YRT2UntilExtraMortalityStarts = Convert.ToString("00") ;
            String YRT2TermExtraMortalityStarts = Convert.ToString("01") ;
            String YRT2TermNonSmoker = Convert.ToString("02") ;
            String MISC1ExtraMortalityStarts = Convert.ToString("00") ;
            String MISC1ExtraMortalityUntilLP = Convert.ToString("01") ;
            String MISC1ExtraMortalityUntilLP2 = Convert.ToString("02") ;
            String YRT2ExtraMortalityStarts = Convert.ToString("00") ;
            String YRT2ExtraMortalityUntilLP = Convert.ToString("04") ;
            String SELDEVEX_ROPB_VARIETAL_NAME = Convert.ToString("71") ;
            String SELDEVEX_YRT2_VARIETAL_NAME = Convert.ToString("34") ;
            String SSP_PL_PREMIUM_MODE_ANNUAL = Convert.ToString("01") ;
            String SSP_PL_PREMIUM_MODE_SEMI_ANNUAL = Convert.ToString("02") ;
            String SSP_PL_PREMIUM_MODE_QUARTERLY = Convert.ToString("03") ;
            String SSP_PL_PREMIUM_MODE_MONTHLY = Convert.ToString("04") ;
            String SSP_PL_ADDITIONALMODALFACTOR_MONTHLY = Convert.ToString("04") ;
            String SELDEVEX_SUPER_SIMPLIFIED_ISSUE_RIDER_GENERATION1 = Convert.ToString("22") ;
            String SELDEVEX_WCPLUSB_VARIETAL_NAME = Convert.ToString("34") ;
            String SELDEVEX_ADB_VARIETAL_NAME = Convert.ToString("75") ;
            String SELDEVEX_WL_ADB_VARIETAL_NAME = Convert.ToString("76") ;
            String SELDEVEX_WL_QUADB_VARIETAL_NAME = Convert.ToString("77") ;
            String SELDEVEX_GLIDER_VARIETAL_NAME = Convert.ToString("78") ;
            String SUPPLEMENTAL_TYPE_PAIDUP_ABOVE_base = Convert.ToString("08") ;
            String SELDEVEX_PAS_VARIETAL_NAME = Convert.ToString("80") ;
            String SSP_PL_MODE_UNDERWRITTEN_PPU = Convert.ToString("71") ;
            double ONE_UNIT = AsHelper.ToDouble(100) ;
            String BASE_EQUITABLE_LIMIT_PAY10 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10") ;
            String BASE_EQUITABLE_LIMIT_PAY15 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15") ;
            String BASE_EQUITABLE_LIMIT_PAY20 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20") ;
            String BASE_EQUITABLE_LIMIT_YRT100 = Convert.ToString("SELDEVEX_SSPPL_BASE_YRT100") ;
            String COI_RATE_ANCHOR = Convert.ToString("ANCHOR") ;
            ONE_UNIT = AsHelper.ToDouble(100) ;
            String JUVENILE1 = Convert.ToString("01") ;
            String JUVENILE2 = Convert.ToString("02") ;
            String JUVENILE3 = Convert.ToString("03") ;
            String TOBACCO_ANY = Convert.ToString("01") ;
            String TOBACCO_NONE = Convert.ToString("02") ;
            String CLASSOFRISK_IMPAIRED_OBESE = Convert.ToString("1618") ;
            // The illustration length comes from the premiums collection, not the segment. It sets
            // the size of the first array built here, and the later arrays are sized from that
            // one.
            int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            // Segment values are stored under keys made of a fixed prefix plus the segment GUID,
            // e.g. "SegmentAmount_" + SegmentGUID. Issue age and short name are read the same way.
            double SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentAmount_" + SegmentGUID));
            int SegmentEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "EffIssueAge_" + SegmentGUID));
            // Only the first role on the segment is used. Its permanent table rating later
            // multiplies every year's rate.
            String SegmentRoleGUID = Convert.ToString(AsHelper.ItemAtIndex((IList)SegmentRolesGUIDArray, ZERO));
            double SegmentRolePermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, "RolePermTableRating_" + SegmentRoleGUID));
            String SegmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentShortName_" + SegmentGUID));
            // The segment's short name selects its rules. From that map only the rate table
            // description is used here, and it names the table for the lookup below.
            Dictionary<string,object> SegmentRulesMap = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx , SegmentShortName);
            String RateDescriptionFromMap = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "RateDescriptionFromMap"));
            int IssueAge = SegmentEffIssueAge;
            double ADBRateCOI;
            // The effective date is passed as both dates of the request, so .Value requires it to
            // be set. The request is disposed when the using block ends, so the rate must be read
            // inside the block.
            using (RateRequest rateReq = Ninject.ResolutionExtensions.Get<IRateCache>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel(), new Ninject.Parameters.IParameter[0]).CreateRequest(RateDescriptionFromMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                // Issue age is the only criterion set. One rate therefore serves the whole
                // illustration, rather than one rate per year.
                rateReq.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAge);
                ADBRateCOI  = Ninject.ResolutionExtensions.Get<IRateCache>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel(), new Ninject.Parameters.IParameter[0]).GetRate(rateReq);
            }
            // Pre-filled with YearsToIllustrate zero entries so the loop can assign by index. A
            // zero or negative length leaves nothing to fill.
            List<double?> ADBCOIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
            ADBCOIRateArray.AddRange(Enumerable.Repeat<Nullable<double>>(new Nullable<double>(ZERO_DOLLARS), AsHelper.ToInt(YearsToIllustrate)));
            for (int iYears = ZERO; iYears < YearsToIllustrate; iYears++)
            {
                int iARIndex = iYears;
                // Attained age at index 0 equals the issue age. This differs from the base COI
                // array built by Function_WLIllustrationCalcBaseCOIRateArray, which starts at
                // issue age plus one.
                int iCurrentAttainedAge = SegmentEffIssueAge + iARIndex;
                // Once attained age reaches 70 the rate variable itself is overwritten with zero.
                // Since age only rises, every later year stays zero too. Example: issue age 65
                // over 10 years keeps the looked-up rate in indices 0–4 (ages 65–69) and zero in
                // 5–9.
                if (iCurrentAttainedAge >= MAXRPBIncreaseNonSmokerAge)
                {
                    ADBRateCOI = ZERO_DOLLARS;
                }
                ADBCOIRateArray[iARIndex] = ADBRateCOI;
            }
            AsHelper.Resize(ref ADBCOIRateArray, AsHelper.GetMinLength(ADBCOIRateArray));
            for (int z = ZERO; z < ADBCOIRateArray.Count; z++)
            {
                // Each year's rate is multiplied by the table rating and truncated, not rounded,
                // to 4 decimals. For example, 0.55555 × 1.5 = 0.833325 becomes 0.8333, and a
                // rating of 1.5 on a rate of 0.8 gives 1.2.
                ADBCOIRateArray[AsHelper.ToInt(z)] = AsHelper.TruncateNumber(((double)ADBCOIRateArray[AsHelper.ToInt(z)].Value * SegmentRolePermTableRating ), 4);
            }
            List<double?> ADBPremTemp3Arr = new List<double?>();
            // Sized from the rated COI array so each year has a matching premium slot, read back
            // by the same index.
            AsHelper.Resize(ref ADBPremTemp3Arr, AsHelper.GetMinLength(ADBCOIRateArray));
            for (int z = ZERO; z < ADBPremTemp3Arr.Count; z++)
            {
                // The annual premium treats the rated rate as per thousand of segment amount and
                // rounds to cents. For example, 1.2 × 50,000 × 0.001 = 60.00, and a zeroed year
                // after age 70 gives 0.00.
                ADBPremTemp3Arr[AsHelper.ToInt(z)] = AsHelper.Round(((double)ADBCOIRateArray[AsHelper.ToInt(z)].Value * SegmentAmount * 0.001 ), 2);
            }
            List<double?> MonthlyADBPremTemp7Arr = new List<double?>();
            AsHelper.Resize(ref MonthlyADBPremTemp7Arr, AsHelper.GetMinLength(ADBPremTemp3Arr));
            for (int z = ZERO; z < MonthlyADBPremTemp7Arr.Count; z++)
            {
                // The monthly figure is 9% of the already rounded annual premium, rounded again to
                // cents, so 60.00 gives 5.40. It is not a division of the annual premium by
                // twelve.
                MonthlyADBPremTemp7Arr[AsHelper.ToInt(z)] = AsHelper.Round(((double)ADBPremTemp3Arr[AsHelper.ToInt(z)].Value * MAXRPB_PERCENTAGE_PER_YEAR ), 2);
            }
            List<string> ClientsGUIDArray = new List<string>(AsHelper.ToInt(ZERO));
            ClientsGUIDArray.AddRange(Enumerable.Repeat<string>((string) null, AsHelper.ToInt(ZERO)));
            // The empty list built just above is replaced by the client list stored in the segment
            // collection. The cast needs that entry to be a List<string>.
            ClientsGUIDArray = (List<string>) AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");
            List<string> SegmentOwnersGUIDArray = new List<string>(AsHelper.ToInt(ZERO));
            SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat<string>((string) null, AsHelper.ToInt(ZERO)));
            // The owner list is kept per segment under a SegmentGUID-suffixed key. Only its first
            // GUID decides where the results are stored.
            SegmentOwnersGUIDArray = (List<string>) AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentOwnersGUIDArray_" + SegmentGUID);
            String SegmentOwnerGUID = Convert.ToString(AsHelper.ItemAtIndex((IList)SegmentOwnersGUIDArray, ZERO));
            // The first owner's position in the client list picks the output keys: 0 selects the
            // primary keys and 1 the secondary keys.
            int mIndex = AsHelper.ToInt(AsHelper.IndexOf((IList)ClientsGUIDArray, SegmentOwnerGUID));
            if (mIndex == ZERO)
            {
                {
                    // Index 0 stores the rated COI rates, the annual premiums and the monthly
                    // premiums under the three primary keys.
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryADBCOIRateArrayKey", ADBCOIRateArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey", ADBPremTemp3Arr);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryTotalADBPremiumArrayKey", MonthlyADBPremTemp7Arr);
                }
            }
            // Index 1 writes the same three arrays under the secondary keys. Any other index
            // writes nothing, and the collection comes back without ADB arrays from this call.
            if (mIndex == ONE)
            {
                {
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryADBCOIRateArrayKey", ADBCOIRateArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey", ADBPremTemp3Arr);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryTotalADBPremiumArrayKey", MonthlyADBPremTemp7Arr);
                }
            }
            // The returned object is the very dictionary passed in as PremiumsDataCollection.
            return PremiumsDataCollection; 
        }
        #endregion
    }
}
