/*
 * Builds a per-year temporary flat extra premium schedule for an insured segment by adding up the
 * share of each role that carries a positive temporary flat extra amount. For each such role it
 * reads the amount and the start and end dates from RolesDataCollection, and has
 * Function_CreateTriggerArray fill a per-year trigger list for those dates. Each trigger is turned
 * into a rounded premium for its year and added into the caller's EffTempFlatExtraPremiumArray.
 * When a role's triggers sum to at least 6, the running totals are also copied into a second
 * schedule, which is stored in PremiumsDataCollection. Results come back through the ref list and
 * the dictionary; the returned string carries none.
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
    public static class Function_WLIllustrationCalcEffTempFlatExtraAmt
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and shared by every
        /// call; all conversions, lookups, resizing, rounding and dictionary writes below go
        /// through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        //function name:  WLIllustrationCalcEffTempFlatExtraAmt

        public static string Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> PremiumsDataCollection, int YearsToIllustrate, DateTime? IllustrationStartDate, double SegmentAmount, ref List<double?> EffTempFlatExtraPremiumArray)
        {
            //  ' Description:  This re-projects the array of Temporary Flat Extra Premium
            //  '               for every role of the segment that carries a temporary
            //  '               flat extra amount. This function creates the 
            //  '               EffTempFlatExtraPremiumArray and stores the yearly
            //  '               temporary flat extra premium that is needed for the
            //  '               commissions.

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

            // Replaces whatever list the caller passed with a fresh list of YearsToIllustrate
            // zeros, so totals always start from zero and the caller's old list object is left as
            // it was; with no qualifying role the caller gets back only zeros.
            EffTempFlatExtraPremiumArray = Enumerable.Repeat(new double?(dZero), AsHelper.ToInt(YearsToIllustrate)).ToList();


            // Starts empty and is rebuilt for each qualifying role before the trigger call, so no
            // role sees another role's triggers.
            List<int?> TrigerArray = new List<int?>();

            List<double?> TemporaryFlatExtraAmounts = Enumerable.Repeat(new double?(dZero), AsHelper.ToInt(YearsToIllustrate)).ToList();
            // Holds the copy of the running totals that is stored in PremiumsDataCollection; it
            // stays all zeros unless some role's triggers reach the threshold below.
            List<double?> YearsTempExtraPremiumArray = Enumerable.Repeat(new double?(dZero), AsHelper.ToInt(YearsToIllustrate)).ToList();
            

            string segRoleGUID = string.Empty;
            string cSegRoleGUID = string.Empty;
            double EffTempFlatExtraAmt = 0;
            // Placeholder dates equal to DateTime.MinValue; each is overwritten from the role data
            // before it is used.
            DateTime? EffTempFlatExtraStartDate = new DateTime(1, 1, 1);
            DateTime? EffTempFlatExtraEndDate = new DateTime(1, 1, 1);

            int i = 0;
            int sroleARC = SegmentRolesGUIDArray.Count;
            int j = 0;

            // Roles are handled in list order and each qualifying role adds onto the totals left
            // by the roles before it, so the order changes what the threshold copy captures but
            // not the final sums.
            for (i = 0; i < sroleARC; i = i + 1)
            {
                j = i;
                cSegRoleGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, AsHelper.ToInt(j)));
                // Role values are looked up by a key made of a field prefix and the role GUID,
                // e.g. "RoleTempFlatExtraAmt_" followed by the GUID.
                segRoleGUID = "RoleTempFlatExtraAmt_" + cSegRoleGUID;
                EffTempFlatExtraAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, segRoleGUID));
                // A role whose amount is zero or negative is skipped entirely: it adds nothing and
                // causes no write to PremiumsDataCollection.
                if (EffTempFlatExtraAmt > dZero)
                {
                    segRoleGUID = "RoleTempFlatExtraStartDate_" + cSegRoleGUID;
                    EffTempFlatExtraStartDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(RolesDataCollection, segRoleGUID));
                    segRoleGUID = "RoleTempFlatExtraEndDate_" + cSegRoleGUID;
                    EffTempFlatExtraEndDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(RolesDataCollection, segRoleGUID));

                    // Reset to YearsToIllustrate zeros and passed by ref so the trigger call can
                    // fill or replace it; the code below reads each entry with .Value, so every
                    // entry must be non-null after the call.
                    TrigerArray = Enumerable.Repeat(new int?(iZero), AsHelper.ToInt(YearsToIllustrate)).ToList();
                    string fTriggerResult = Function_CreateTriggerArray.Execute(illusCtx, EffTempFlatExtraStartDate, EffTempFlatExtraEndDate, IllustrationStartDate, paidUpAddRiderOption, YearsToIllustrate, anchorOption, ref TrigerArray);

                    // Sized from the trigger list's length before the loop, so both lists are
                    // indexed over the same range.
                    AsHelper.Resize(ref TemporaryFlatExtraAmounts, AsHelper.GetMinLength(new IList[] { TrigerArray }));

                    for (int iP = 0; iP < TemporaryFlatExtraAmounts.Count; iP++)
                    {
                        // The amount is per 1,000 of segment amount, multiplied by the year's
                        // trigger value and rounded to cents; e.g. trigger 1, amount 2.5 and
                        // SegmentAmount 100000 give 1 x 2.5 x 100000 x 0.001 = 250.00, while
                        // trigger 0 gives 0.00.
                        TemporaryFlatExtraAmounts[iP] = AsHelper.Round(TrigerArray[iP].Value * EffTempFlatExtraAmt * SegmentAmount * 0.001, 2);
                    }

                    // Resized through GetMinLength from the lengths of the running totals and this
                    // role's amounts before the loop adds them position by position.
                    AsHelper.Resize(ref EffTempFlatExtraPremiumArray, AsHelper.GetMinLength(new IList[] { EffTempFlatExtraPremiumArray, TemporaryFlatExtraAmounts }));

                    for (int jP = 0; jP < EffTempFlatExtraPremiumArray.Count; jP++)
                    {
                        // Accumulates across roles: two qualifying roles at 250.00 and 100.00 in
                        // the same year leave 350.00 in that entry.
                        EffTempFlatExtraPremiumArray[jP] = EffTempFlatExtraPremiumArray[jP].Value + TemporaryFlatExtraAmounts[jP].Value;
                    }


                    // Adds up every trigger value; a null entry would throw here as well.
                    int SumOfTriggerArray = TrigerArray.Sum().Value;
                    // At a sum of 6 or more (e.g. six years with trigger 1) the copy takes the
                    // running totals, which include every qualifying role handled so far; below 6
                    // it keeps its previous contents.
                    if (SumOfTriggerArray >= 6)
                    {
                        AsHelper.Resize(ref YearsTempExtraPremiumArray, AsHelper.GetMinLength(new IList[] { EffTempFlatExtraPremiumArray }));
                        for (int kP = 0; kP < YearsTempExtraPremiumArray.Count; kP++)
                        {
                            YearsTempExtraPremiumArray[kP] = EffTempFlatExtraPremiumArray[kP].Value;
                        }

                    }
                    // Written once per qualifying role under the same key, so the value left after
                    // the loop reflects the last qualifying role; if no role qualifies, the key is
                    // never written.
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "EffTempFlatExtraPremiumForCommissionsArrayKey", YearsTempExtraPremiumArray);
                }

            }


            // Always returns the "NA" constant; callers take the results from the ref list and
            // PremiumsDataCollection.
            return notApplicable;


        }



    }
}
