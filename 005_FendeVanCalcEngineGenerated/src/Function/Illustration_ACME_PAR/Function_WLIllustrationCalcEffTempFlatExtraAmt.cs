/*
 * Builds, year by year, the total temporary flat extra premium across all roles on one segment and
 * returns it through the ref list. Roles are visited in SegmentRolesGUIDArray order. A role counts
 * only if its RoleTempFlatExtraAmt_ entry in RolesDataCollection is above zero. For such a role,
 * its start and end dates go to Function_CreateTriggerArray, which fills a per-year effectiveness
 * list. That list is scaled by the amount and SegmentAmount and added into
 * EffTempFlatExtraPremiumArray. When a role's effectiveness entries sum to at least six, the
 * running total is copied into a second list, and that list is written to PremiumsDataCollection
 * for commissions. The string return carries no result.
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
    public static class Function_WLIllustrationCalcEffTempFlatExtraAmt
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used. This one helper
        /// instance then serves every call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// EffTempFlatExtraPremiumArray is output only: whatever list the caller passes is
        /// replaced, not added to. SegmentAmount is treated as a face amount quoted per thousand in
        /// the formula below.
        /// </summary>
        public static string Execute(IllustrationContext illusCtx,List<string> SegmentRolesGUIDArray, Dictionary<string,object> RolesDataCollection, Dictionary<string,object> PremiumsDataCollection, int YearsToIllustrate, DateTime? IllustrationStartDate, double SegmentAmount, ref List<double?> EffTempFlatExtraPremiumArray)// WLIllustrationCalcEffTempFlatExtraAmt
        {
            var BigAmountOfMoney = AsHelper.ToDouble(999999999999);// BigAmountOfMoney
            var LoopMin = AsHelper.ToInt(1);// LoopMin
            var One = AsHelper.ToDouble(1);// One
            // Zero and ZeroInteger seed the premium and effectiveness lists. NA is the fixed
            // return value. Gender6199 and Gender3760 are passed on to
            // Function_CreateTriggerArray.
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
            EffTempFlatExtraPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));EffTempFlatExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(YearsToIllustrate)));
            // Like the ref output above, this list starts as YearsToIllustrate zeros. It stays all
            // zeros unless some role passes the six-entry test further down.
            var RoleTempFlatExtraEffectivenessTrigger_ = new List<double?>(AsHelper.ToInt(YearsToIllustrate)); RoleTempFlatExtraEffectivenessTrigger_.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(YearsToIllustrate)));

            // Roles are read by position. Each step handles one role, and a later role adds to the
            // totals built by earlier ones.
            var guidarrcount = SegmentRolesGUIDArray.Count;
            var guidarrindex = 0;
            for (; guidarrindex < guidarrcount; guidarrindex++)
            {
                var Role = guidarrindex;
                // The role's GUID string is the suffix for every per-role key looked up in
                // RolesDataCollection, for example "RoleTempFlatExtraAmt_" followed by the GUID.
                var RoleString = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, Role));

                var RoleTempFlatExtraAmt_String = "RoleTempFlatExtraAmt_" + RoleString;
                var RoleTempFlatExtraAmt_ = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraAmt_String));

                // A zero or negative amount skips the role entirely. It adds nothing to the
                // premiums and writes no dictionary entry. If every role is skipped, the ref list
                // stays all zeros and the commissions key is not set here.
                if (RoleTempFlatExtraAmt_ > Zero)
                {
                    var RoleTempFlatExtraStartDate_String = "RoleTempFlatExtraStartDate_" + RoleString;
                    // Start and end dates are read only for roles that carry an amount. Together
                    // with the illustration start date, they decide which years the extra applies
                    // to.
                    var RoleTempFlatExtraStartDate_ = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraStartDate_String));

                    var RoleTempFlatExtraEndDate_String = "RoleTempFlatExtraEndDate_" + RoleString;
                    var RoleTempFlatExtraEndDate_ = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraEndDate_String));

                    // A fresh zero list is made for each role, so one role's effective years never
                    // carry into the next role.
                    var TempFlatExtraEffectiveness_ = new List<int?>(AsHelper.ToInt(YearsToIllustrate)); TempFlatExtraEffectiveness_.AddRange(Enumerable.Repeat<int?>(ZeroInteger, AsHelper.ToInt(YearsToIllustrate)));

                    // The effectiveness list is filled through the ref argument, and that filled
                    // list is what the rest of this block uses.
                    var TempFlatExtraFlag_ = Function_CreateTriggerArray.Execute(illusCtx, RoleTempFlatExtraStartDate_, RoleTempFlatExtraEndDate_, IllustrationStartDate, Gender6199, YearsToIllustrate, Gender3760, ref TempFlatExtraEffectiveness_);

                    List<double?> RoleTempFlatExtraAmtArray_ = new List<double?>();

                    // The per-role amount list is sized from the effectiveness list, so the loop
                    // below covers exactly the years that list holds.
                    AsHelper.Resize(ref RoleTempFlatExtraAmtArray_, AsHelper.GetMinLength(TempFlatExtraEffectiveness_));
                    for (var yr = 0; yr < RoleTempFlatExtraAmtArray_.Count; yr++)
                    {
                        // Each year is the multiplier times the rate per thousand times the
                        // segment amount, rounded to cents. Example: multiplier 1, rate 2.5,
                        // SegmentAmount 100000 gives 1 × 2.5 × 100000 × 0.001 = 250.00; multiplier
                        // 0 gives 0.00. The entry must be non-null, or .Value throws
                        // InvalidOperationException.
                        RoleTempFlatExtraAmtArray_[yr] = AsHelper.Round(TempFlatExtraEffectiveness_[yr].Value * RoleTempFlatExtraAmt_ * SegmentAmount * 0.001,2);
                    }

                    // The total is resized from both lists before the index-wise add, so the loop
                    // below reads the same index in each.
                    AsHelper.Resize(ref EffTempFlatExtraPremiumArray, AsHelper.GetMinLength(EffTempFlatExtraPremiumArray, RoleTempFlatExtraAmtArray_));
                    for (var i = 0; i < EffTempFlatExtraPremiumArray.Count; i++)
                    {
                        // Roles stack per year. Example: two roles contributing 250.00 and 100.00
                        // in the same year leave 350.00 at that index.
                        EffTempFlatExtraPremiumArray[i] = EffTempFlatExtraPremiumArray[i].Value + RoleTempFlatExtraAmtArray_[i].Value;
                    }

                    // The sum adds this role's per-year multipliers. Example: five entries of 1
                    // give 5 and fail the test below; six give 6 and pass.
                    var RTFETempFlatExtraSumArray_ = TempFlatExtraEffectiveness_.Sum().Value;
                    if (RTFETempFlatExtraSumArray_ >= 6)
                    {
                        // What gets copied is the running total, which includes earlier roles'
                        // amounts, not just this role's. A later qualifying role overwrites the
                        // copy with a larger total.
                        AsHelper.Resize(ref RoleTempFlatExtraEffectivenessTrigger_, AsHelper.GetMinLength(EffTempFlatExtraPremiumArray));
                        for (var yr = 0; yr < RoleTempFlatExtraEffectivenessTrigger_.Count; yr++)
                        {
                            RoleTempFlatExtraEffectivenessTrigger_[yr] = EffTempFlatExtraPremiumArray[yr].Value;
                        }
                    }
                    // This write happens for every role with a positive amount, whether or not it
                    // passed the six-entry test. The last such role's write is what stays in the
                    // dictionary.
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "EffTempFlatExtraPremiumForCommissionsArrayKey", RoleTempFlatExtraEffectivenessTrigger_);
                }
            }

            // The constant "NA" is returned on every path; callers read the outputs from the ref
            // list and PremiumsDataCollection.
            return NA;
        }
    }
}
