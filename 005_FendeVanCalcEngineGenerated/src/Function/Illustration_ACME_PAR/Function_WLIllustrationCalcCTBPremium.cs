/*
 * Works out one segment's premium from a single looked-up rate for each illustration year and
 * stores the results in the premium collection under either primary or secondary keys. It reads
 * the segment's amount, effective issue age and short name from SegmentsDataCollection, using keys
 * suffixed with SegmentGUID. Function_WLIllustrationGetSegmentsRules then supplies the rate
 * description, and one rate is looked up for the issue age. That rate fills a per-year array until
 * the age or year limit zeroes it, and annual and monthly amounts are derived from that array. The
 * position of the segment's first owner in the client list decides which key set receives the
 * three arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Resources;

using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_WLIllustrationCalcCTBPremium
    {
        /// <summary>
        /// Every lookup, conversion, rounding and write in Execute goes through this helper, which
        /// is resolved once from the Ninject kernel when the class is initialized.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Returns the same PremiumsDataCollection it was given, with the arrays added;
        /// YearsToIllustrateKey must already be present in it. IllustrationEffectiveDate must have
        /// a value, because it is cast to DateTime for the rate request and that cast throws
        /// InvalidOperationException on null.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, String SegmentGUID, Nullable<DateTime> IllustrationEffectiveDate, Dictionary<String, Object> PremiumsDataCollection, Dictionary<String, Object> SegmentsDataCollection)
        {
            // Constants
            double MaxValue = AsHelper.ToDouble(999999999999);
            int One = 1;
            double DoubleOne = 1;
            double DoubleZero = 0;
            int Zero = 0;
            int NegativeOne = -1;
            double DoubleNegativeOne = -1;

            String Checked = "CHECKED";
            String Unchecked = "UNCHECKED";
            Boolean True = true;
            Boolean False = false;
            String SegmentTypeTotalForNAIC = "01";
            String SegmentTypeSpecificForNAIC = "00";
            int LowerSchedule = 1;
            int HigherSchedule = 0;
            String NA = "NA";
            double ApproximatePICONSTANT = 3.141592;
            int BeforeEOYPolicyYear = 2;
            String NSPLifeInsured = "01";
            String NSPLifeInsuredTwo = "02";
            String NSPCashValueSchedule = "01";
            String NSPCashValueScheduleTwo = "03";
            String NSPDivdCashScheduleTraditional = "01";
            String NSPDivdCashScheduleUniversal = "12";
            String NSPPolicyLoanACMECode = "99";
            String NSPT10DividendOption = "T10";
            String NSPT10DividendPaidUpOption = "T10RPB";
            String NSPT15DividendOption = "T15";
            String NSPT20DividendOption = "T20";
            String NSPT30DividendOption = "T30";
            String NSPDivOption1_UV = "01";
            String NSPDivOption2_Y10 = "02";
            String NSPDivOption3_15_20 = "03";
            String NSPDivOption1_WL = "01";
            String NSPDivOption2_7PFA1st = "03";
            String NSPDivOption3_7Pay = "02";
            String NSPDivOption4_7PFullCoverage = "04";
            String NSPCT60NoLoads = "00";
            int twoHundred = 100;
            int eightyFive = 85;
            int seventy = 70;
            int seventyA = 70;
            int twenty = 20;
            int fiftyFive = 55;
            int ten = 10;
            int sixtyUL = 60;
            int sixtyFifty = 60;
            int seventyFifty = 70;
            int seventyOne = 70;
            int twentyFiveHyatFifty = 25;
            int seventeen = 17;
            int eighteen = 18;
            int sixteen = 16;
            int ZeroCTA = 0;
            double NAICAnnualUpTo65InterestRate = 1.035;
            int NAICAnnualUpTo65ExpenseLoad = 8;
            double NAICAnnualUpTo65PremiumOverride = 0.09;
            String StructureMonthlyAnnualPremiumPaying = "37";
            String Structure7PayPremiumPaying = "01";
            String StructureUnitholderPoolDividends = "35";
            String StructureModifiedStatutroy = "20";
            String StructureGuaranteedIssue1 = "07";
            String MonthlyLanguage = "00";
            String Monthly = "01";
            String March = "02";
            String AnnualInitialPremiumLanguage = "00";
            String Annual = "01";
            String AnnualWithInitialMonth = "02";
            String PaymentLanguageNoPayment = "00";
            String PaymentForLifePayFirstYear = "04";
            String NineteenTwenty = "71";
            String Twenty = "34";
            String NSPPaymentManner = "01";
            String NSPWLReductionPaymentManner = "02";
            String NSPPremiumPaymentManner = "03";
            String NSPTerm = "04";
            String ACMEBasePremiumCode = "04";
            String NSPFaceAmount = "22";
            String NSPEndowmentAge = "34";
            String NSPGuaranteeCV = "75";
            String NSPOAPCV = "76";
            String NSPGuaranteeDB = "77";
            String NSPOAPDB = "78";
            String NSPGuarInterestRate = "08";
            String NSPGuaranteeAge = "80";
            String NSPOAP = "71";
            double HundredPercentBenefit = 100;
            String NSPInsuredOne = "01";
            String NSPInsuredTwo = "02";
            String NSPInsuredThree = "03";
            String NSPBandOne = "01";
            String NSPBandTwo = "02";
            String NSPBandThree = "03";
            String NSPBandFour = "04";
            String NSPBandFive = "05";
            String R52TR = "52";
            String R53TR = "53";
            String R520TR = "520";
            String R530TR = "530";
            String R61TR = "161";
            String R62TR = "162";
            String R63TR = "163";
            String R64TR = "164";
            String R61_MCI = "1618";
            String NSPDirectRecog = "06";
            String NSPDirectRecognition = "07";
            String NSPRetained = "08";
            String NSPCreditingRate = "09";

            // Sets the number of yearly entries; the rate array and the two premium arrays built
            // below have this length.
            int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));

            // Segment values share one flat collection and are told apart by a name prefix
            // followed by the segment's GUID.
            String SegmentAmountKey = "SegmentAmount_" + SegmentGUID;
            double SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentAmountKey));

            // Evaluate the rules for the Segment
            String EffIssueAgeKey = "EffIssueAge_" + SegmentGUID;
            int EffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAgeKey));

            String SegmentShortNameKey = "SegmentShortName_" + SegmentGUID;
            String SegmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentShortNameKey));

            // The rules found by short name supply the rate description string that tells the rate
            // cache which rates to read.
            Dictionary<String, Object> SegmentsRulesDataCollection = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);

            String RateCacheString = Convert.ToString(AsHelper.ItemAtIndex(SegmentsRulesDataCollection, "RateDescriptionFromMap"));

            // The rate is looked up once, at the effective issue age, and that single value is
            // reused for every illustrated year rather than read again for each attained age.
            int CTBRateIssueAge = EffIssueAge;
            double CTBCOIRate;

            // The request is disposed when the using block ends, and the effective date is passed
            // as both of its dates.
            using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateCacheString, (DateTime)IllustrationEffectiveDate, (DateTime)IllustrationEffectiveDate))
            {
                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", CTBRateIssueAge);

                CTBCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
            }

            //Set Local Variables
            List<Nullable<double>> CTBCOIRateArray = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrate));
            // Pre-filled with zeros so the loop can assign by index, since the List indexer throws
            // on positions that do not yet exist.
            CTBCOIRateArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(YearsToIllustrate)));

            //Loop through the years to illustrate
            for (int iYearNSP = 0; iYearNSP < YearsToIllustrate; iYearNSP++)
            {
                //Get this year's base attained age
                int attainedAgeWithoutRounding = EffIssueAge + iYearNSP;

                //Get this year's indices, add one because later on we will need indices+1
                int AttainedAgeIndex = iYearNSP;
                // AttainedAgeIndexPlusOne is the 1-based policy year. Once the attained age
                // reaches 70 or the policy year passes 20, CTBCOIRate itself is overwritten with
                // zero, and because both tests only grow with the year, every later year stays
                // zero too. Example: issue age 55 keeps the rate for years 1 to 15 (ages 55 to 69)
                // and is zero from year 16 (age 70); issue age 30 keeps it for years 1 to 20 and
                // is zero from year 21.
                int AttainedAgeIndexPlusOne = iYearNSP + One;

                //If this year's age has no rate multiple by 0%
                if ((attainedAgeWithoutRounding >= seventyA) || (AttainedAgeIndexPlusOne > twenty))
                    CTBCOIRate = DoubleZero;

                //Add this year's rate to the array of rates
                CTBCOIRateArray[AttainedAgeIndex] = CTBCOIRate;
            }

            List<Nullable<double>> TotalCTBPremium = new List<Nullable<double>>();
            // Sized from the rate array through GetMinLength, then filled one element at a time.
            AsHelper.Resize(ref TotalCTBPremium, AsHelper.GetMinLength(new IList[] { CTBCOIRateArray }));

            // Annual amount is the rate per thousand of SegmentAmount, passed to Round with 2
            // places. Example: rate 2.5 and SegmentAmount 100000 give 2.5 × 100000 × 0.001 =
            // 250.00. .Value does not throw here because every rate entry was set to a number
            // above.
            for (int index = 0; index < TotalCTBPremium.Count; index++)
                TotalCTBPremium[index] = AsHelper.Round(CTBCOIRateArray[index].Value * SegmentAmount * 0.001, 2);

            List<Nullable<double>> MonthlyTotalCTBPremium = new List<Nullable<double>>();
            AsHelper.Resize(ref MonthlyTotalCTBPremium, AsHelper.GetMinLength(new IList[] { TotalCTBPremium }));

            // Monthly amount is the annual amount times the 0.09 constant, again rounded to 2
            // places; continuing the example, 250.00 × 0.09 = 22.50.
            for (int index = 0; index < MonthlyTotalCTBPremium.Count; index++)
                MonthlyTotalCTBPremium[index] = AsHelper.Round(TotalCTBPremium[index].Value * NAICAnnualUpTo65PremiumOverride, 2);

            List<String> ClientsGUIDArray = new List<String>(AsHelper.ToInt(Zero));
            ClientsGUIDArray.AddRange(Enumerable.Repeat<String>(null, AsHelper.ToInt(Zero)));

            // The empty list is replaced by the client GUID list stored in the segments
            // collection, and its order decides primary versus secondary below.
            ClientsGUIDArray = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");

            List<String> SegmentOwnersGUIDArray = new List<String>(AsHelper.ToInt(Zero));
            SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat<String>(null, AsHelper.ToInt(Zero)));

            String SegmentOwnersGUIDArrayKey = "SegmentOwnersGUIDArray_" + SegmentGUID;
            // Owners of this segment, read under a key suffixed with SegmentGUID.
            SegmentOwnersGUIDArray = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentOwnersGUIDArrayKey);

            // The first owner in that list is the person whose position in the client list is
            // looked up.
            String PrimaryInsuredGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentOwnersGUIDArray, 0));

            // That position picks the output keys: 0 writes the Primary keys, 1 writes the
            // Secondary keys, and any other result writes nothing, though the collection is still
            // returned.
            int ClientNumster = AsHelper.ToInt(AsHelper.IndexOf(ClientsGUIDArray, PrimaryInsuredGUID));

            if (ClientNumster == 0)
            {
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryCTBCOIRateArrayKey", CTBCOIRateArray);

                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey", TotalCTBPremium);

                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryTotalCTBPremiumArrayKey", MonthlyTotalCTBPremium);
            }

            if (ClientNumster == One)
            {
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryCTBCOIRateArrayKey", CTBCOIRateArray);

                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey", TotalCTBPremium);

                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryTotalCTBPremiumArrayKey", MonthlyTotalCTBPremium);
            }

            return PremiumsDataCollection;
        }
    }
}
