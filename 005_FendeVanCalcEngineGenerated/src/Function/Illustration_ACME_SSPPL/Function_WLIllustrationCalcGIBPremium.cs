/*
 * Computes Guaranteed Insurability Benefit premium schedules for one segment and stores them in
 * PremiumsDataCollection. It reads the years to illustrate and the issue age from
 * PremiumsDataCollection, and the segment's amount, gender, tobacco basis and short name from
 * SegmentsDataCollection. Function_WLIllustrationGetSegmentsRules supplies the rate template
 * category for a single rate lookup at duration 0. That one rate fills every illustrated year up
 * to attained age 99. The yearly premium is the rate per 1,000 of segment amount and the monthly
 * premium is the yearly figure times 0.09. The dictionary it was given is returned after the three
 * lists are written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;

using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationCalcGIBPremium
    {
        /// <summary>
        /// Resolved once from the Ninject kernel and shared by all calls; all conversions, lookups,
        /// rounding, resizing and dictionary writes below go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        //function name:  WLIllustrationCalcGIBPremium

        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentGUID, DateTime? IllustrationEffectiveDate, Dictionary<string, object> PremiumsDataCollection, Dictionary<string, object> SegmentsDataCollection)
        {
            //  ' Description:  This calls the get rate function and gets the Guaranteed Insurability Benefit (GIB) 
            //  '               rate per $1,000.00 for the issue age, rate gender, and rate tobacco type,
            //  '               and from it the annual and monthly GIB premium arrays.
            //
            double adjustedSegAmt = AsHelper.ToDouble(999999999999L);
            int baseIndex = AsHelper.ToInt(1);
            double one = AsHelper.ToDouble(1);
            double dZero = AsHelper.ToDouble(0);
            int iZero = AsHelper.ToInt(0);
            int nullOrOutOfRangeIndex = AsHelper.ToInt(-1);
            double dNegativeOne = AsHelper.ToDouble(-1);
            string checkedString = Convert.ToString("CHECKED");
            string uncheckedString = Convert.ToString("UNCHECKED");
            bool trueBool = AsHelper.ToBool(true);
            bool falseBool = AsHelper.ToBool(false);
            string valid = Convert.ToString("01");
            string invalid = Convert.ToString("00");
            int indexOne = AsHelper.ToInt(1);
            int indexZero = AsHelper.ToInt(0);
            string notApplicable = Convert.ToString("NA");
            double testDouble = AsHelper.ToDouble(3.141592);
            int indexTwo = AsHelper.ToInt(2);
            string selectedValue = Convert.ToString("01");
            string notSelectedValue = Convert.ToString("02");
            string anchorOption = Convert.ToString("01");
            string rppOption = Convert.ToString("03");
            string rppGIBOptionAnswer = Convert.ToString("01");
            string rrGIBOptionAnswer = Convert.ToString("12");
            string invalidAnchorOptions = Convert.ToString("99");
            string tenPayTerm = Convert.ToString("T10");
            string tenPayTermRPP = Convert.ToString("T10RPB");
            string fifteenPayTerm = Convert.ToString("T15");
            string twentyPayTerm = Convert.ToString("T20");
            string thirtyPayTerm = Convert.ToString("T30");

            string annualPaymentMethod = Convert.ToString("01");
            string quarterlyPaymentMethod = Convert.ToString("02");
            string monthlyPaymentMethod = Convert.ToString("03");

            string paidUpAddRiderOption = Convert.ToString("01");
            string increaseDBOption = Convert.ToString("03");

            string cashValueInsSingleOutput = Convert.ToString("01");
            string accelDBOption = Convert.ToString("02");

            string standard = Convert.ToString("00");

            int hundred = AsHelper.ToInt(100);
            int eightyFive = AsHelper.ToInt(85);
            int seventy = AsHelper.ToInt(70);
            int seventyFive = AsHelper.ToInt(70);
            int twenty = AsHelper.ToInt(20);
            int fiftyFive = AsHelper.ToInt(55);
            int ten = AsHelper.ToInt(10);
            int sixty = AsHelper.ToInt(60);
            int sixtyFive = AsHelper.ToInt(60);
            int seventyOne = AsHelper.ToInt(70);
            int seventyTwo = AsHelper.ToInt(70);
            int twentyFive = AsHelper.ToInt(25);
            int seventeen = AsHelper.ToInt(17);
            int eightteen = AsHelper.ToInt(18);
            int sixteen = AsHelper.ToInt(16);
            int nine = AsHelper.ToInt(9);
            double onePointZeroFive = AsHelper.ToDouble(1.035);
            int eight = AsHelper.ToInt(8);
            double pointZeroNine = AsHelper.ToDouble(.09);

            // RIDERINFORM CONSTANTS START
            string termRiderValid = Convert.ToString("37");
            string termRiderSelected = Convert.ToString("01");
            string reducTermRiderValid = Convert.ToString("35");
            string reducTermRiderSelected = Convert.ToString("20");
            string lTCERiderValid = Convert.ToString("07");
            string lTCErRiderNotSelected = Convert.ToString("00");
            string lTCErRiderSelected = Convert.ToString("02");
            string SafeTermValid = Convert.ToString("00");
            string SafeTermSelected = Convert.ToString("01");
            string SafeTermNotSelected = Convert.ToString("02");
            string payorBenefitValid = Convert.ToString("00");
            string payorBenefitSelected = Convert.ToString("01");
            string payorBenefitNotSelected = Convert.ToString("02");
            string primaryInsDisRiderValid = Convert.ToString("04");
            string primaryInsDisRiderSelected = Convert.ToString("71");
            string addlChildDisRiderValid = Convert.ToString("34");
            string smokerState = Convert.ToString("01");
            string nonState = Convert.ToString("02");
            string discontinuedStatus = Convert.ToString("03");
            string notRegisteredState = Convert.ToString("04");
            string existingInsRiderValid = Convert.ToString("04");
            string missingDateOfBirth = Convert.ToString("22");
            string addlInsDisIncreaseRiderValid = Convert.ToString("34");
            string paidUpAddRiderValid = Convert.ToString("75");
            string money = Convert.ToString("76");
            string percent = Convert.ToString("77");
            string payZero = Convert.ToString("78");

            string increaseDBValid = Convert.ToString("08");
            string payIfElseBenefitOption = Convert.ToString("80");

            // RIDERINFORM CONSTANTS END

            double percentCheck = AsHelper.ToDouble(100);
            //Constants for See WLIllustrationGetGIBOption function.
            string productLineResultValid = Convert.ToString("1618");
            string gIBBackDateOption = Convert.ToString("01");
            string validGIBIssueResultsForBackDate = Convert.ToString("02");
            string gIBNewLimPayRateOption = Convert.ToString("03");

            string searchTermLimPayTerm10 = "SELDEVEX_SSPPL_BASE_LIMPAY10";
            string searchTermLimPayTerm15 = "SELDEVEX_SSPPL_BASE_LIMPAY15";
            string searchTermLimPayTerm20 = "SELDEVEX_SSPPL_BASE_LIMPAY20";
            string tobaccoRadioButton_PrefixName = "SELDEVEX_SSPPL_BASE_YRT100";
            string anchorContext = "ANCHOR";

            double percentTest = AsHelper.ToDouble(100);

            string nonAnchorOption = Convert.ToString("01");
            string amerGIBOption = Convert.ToString("02");
            string amerGIBOptionAnswer = Convert.ToString("1618");

            // YearsToIllustrate and the issue age use fixed keys shared by the whole illustration.
            // Segment values use a field prefix plus the segment GUID, e.g. "SegmentAmount_"
            // followed by SegmentGUID.
            int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));

            string segAmt = "SegmentAmount_" + SegmentGUID;

            double SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, segAmt));

            string effGender = "EffGender_" + SegmentGUID;

            string EffGender = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, effGender));

            string effTobaccoPremiumBasis = "EffTobaccoPremiumBasis_" + SegmentGUID;

            string EffTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, effTobaccoPremiumBasis));

            int BaseEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));

            string segShortName = "SegmentShortName_" + SegmentGUID;

            string SegmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, segShortName));

            // The rules dictionary for the segment's short name supplies, under
            // "RateDescriptionFromMap", the category that is passed to RateRetriever below.
            Dictionary<string, object> ruleDictionary = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
            string RateTemplateCategory = Convert.ToString(AsHelper.ItemAtIndex(ruleDictionary, "RateDescriptionFromMap"));

            // The lookup uses the issue age unchanged; only the age check in the loop below adds
            // the year index.
            int endIssueAge = BaseEffIssueAge;

            // One lookup for the context's primary GUID at Duration 0, rounded to 2 decimals; the
            // same rounded rate is reused for every year rather than looked up per duration.
            Double cResults = AsHelper.Round(AsHelper.ToDouble(RateRetriever.GetRate(illusCtx, illusCtx.PrimaryGuid, RateTemplateCategory, new KeyValPair("Gender", EffGender), new KeyValPair("Tobacco", EffTobaccoPremiumBasis), new KeyValPair("IssueAge", endIssueAge), new KeyValPair("GIBGLIBCalcMethod", "GIB"), new KeyValPair("Duration", 0))), 2);

            List<double?> GIBOIRateArray = new List<double?>();
            GIBOIRateArray = Enumerable.Repeat(new double?(AsHelper.ToDouble(0)), AsHelper.ToInt(YearsToIllustrate)).ToList();

            for (int i = 0; i < YearsToIllustrate; i++)
            {
                int iCount = i;
                int iAge = endIssueAge + iCount;
                // Attained age is issue age plus the year index. From age 99 on, the rate is set
                // to zero, and because cResults itself is overwritten, every later year stays zero
                // too. E.g. issue age 95 with 10 years keeps the rate at indexes 0 to 3 (ages 95
                // to 98) and puts 0 at indexes 4 to 9.
                if (iAge >= 99)
                {
                    cResults = dZero;
                }
                GIBOIRateArray[AsHelper.ToInt(iCount)] = cResults;
            } //End For
            // The starting length of 10 does not bound the result; Resize resets it from the rate
            // list's length before the loop reads GIBOIRateArray by the same index.
            List<double?> TotalGIBPremiumArray = Enumerable.Repeat(new double?(AsHelper.ToDouble(0)), AsHelper.ToInt(10)).ToList();
            AsHelper.Resize(ref TotalGIBPremiumArray, AsHelper.GetMinLength(new IList[] { GIBOIRateArray }));
            for (int i = 0; i < TotalGIBPremiumArray.Count; i++)
            {
                // Yearly premium per 1,000 of segment amount, rounded to cents; e.g. rate 1.20 and
                // SegmentAmount 250000 give 1.20 x 250000 x 0.001 = 300.00.
                TotalGIBPremiumArray[i] = AsHelper.Round(GIBOIRateArray[i].Value * SegmentAmount * 0.001, 2);
            } //End For
            List<double?> MonthlyTotalGIBPremiumArray = Enumerable.Repeat(new double?(AsHelper.ToDouble(0)), AsHelper.ToInt(10)).ToList();
            AsHelper.Resize(ref MonthlyTotalGIBPremiumArray, AsHelper.GetMinLength(new IList[] { TotalGIBPremiumArray }));
            for (int i = 0; i < MonthlyTotalGIBPremiumArray.Count; i++)
            {
                // The monthly figure is the already rounded yearly premium times pointZeroNine
                // (0.09), rounded again; e.g. 300.00 gives 27.00.
                MonthlyTotalGIBPremiumArray[i] = AsHelper.Round(TotalGIBPremiumArray[i].Value * pointZeroNine, 2);
            } //End For

            // Written under fixed keys, so a call for another segment on the same dictionary
            // writes to the same three keys; the rate list goes under "GIBCOIRateArrayKey".
            AsHelper.CollectionSetValue(PremiumsDataCollection, "GIBCOIRateArrayKey", GIBOIRateArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalGIBPremiumArrayKey", TotalGIBPremiumArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalGIBPremiumArrayKey", MonthlyTotalGIBPremiumArray);

            // Returns the same dictionary object that was passed in, now holding the three lists.
            return PremiumsDataCollection;


        }


    }
}
