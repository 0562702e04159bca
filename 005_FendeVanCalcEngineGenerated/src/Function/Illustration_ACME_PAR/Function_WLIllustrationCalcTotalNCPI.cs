/*
 * Builds two year-by-year totals for an illustration, a total net amount at risk and a total NCPI
 * amount, and writes both back into the dividends collection. Execute reads arrays from the
 * premiums and dividends dictionaries and combines them index by index into intermediate arrays.
 * It then multiplies each year's sum by a lapse trigger and rounds it. Each intermediate array is
 * sized with AsHelper.GetMinLength over the arrays it reads, and its loop reads every one of them
 * up to that count. Before the call, the dividends collection must hold the PUA death benefit,
 * enhanced death benefit and lapse trigger arrays, and the premiums collection must hold the NAAR,
 * NCPI, CTB premium and rate arrays.
 */
using System.Linq;
using Ninject;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections.Concurrent;
using Microsoft.CSharp.RuntimeBinder;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Keeps no state apart from the shared helper; all work happens in Execute, which keeps
    /// nothing between calls.
    /// </summary>
    public static class Function_WLIllustrationCalcTotalNCPI
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized, and shared by
        /// every call; all lookups, resizing, rounding, cloning and collection writes go through
        /// it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Reads the inputs, builds the intermediate arrays in dependency order, and stores
        /// TotalNAARArrayKey and TotalNCPIAmountArrayKey into the dictionary
        /// DividendsDataCollection points to. It then returns the same PremiumsDataCollection
        /// reference it received. The ref parameter itself is never reassigned, so the caller's
        /// variable still points to the same dictionary.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, ref Dictionary<string, object> DividendsDataCollection, Dictionary<string, object> PremiumsDataCollection)
        {
            double ValNull = 999999999999;
            int Ones = 1;
            double Num1 = 1.0;
            double Num0 = 0;
            int Zero = 0;
            int Neg1 = -1;
            double NumNeg1 = -1;
            string Checked = "CHECKED";
            string Unchecked = "UNCHECKED";
            bool True = true;
            bool False = false;
            string sCA = "01";
            string sNC = "00";
            int iOne = 1;
            int iZero = 0;
            string NA = "NA";
            double APPPai = 3.141592;
            int Two = 2;
            string sPP01 = "01";
            string sPP02 = "02";
            string sPT01 = "01";
            string sPT03 = "03";
            string partPREM01 = "01";
            string partPREM12 = "12";
            string partNF99 = "99";
            string partT10 = "T10";
            string partT10RPB = "T10RPB";
            string partT15 = "T15";
            string partT20 = "T20";
            string partT30 = "T30";
            string partLTF01 = "01";
            string partLTF02 = "02";
            string partLTF03 = "03";
            string partMODE01 = "01";
            string partMODE03 = "03";
            string partMODE02 = "02";
            string partMODE04 = "04";
            string Number000 = "00";
            int nPercent100 = 100;
            int n85 = 85;
            int n70 = 70;
            int n70a = 70;
            int nm20 = 20;
            int n55 = 55;
            int n10 = 10;
            int n60 = 60;
            int n60a = 60;
            int n70b = 70;
            int n70c = 70;
            int n25 = 25;
            int n17 = 17;
            int n18 = 18;
            int n16 = 16;
            int nZero = 0;
            double avg_INT = 1.035;
            int nUntil = 8;
            double td_int_bal = 0.09;
            string sMTRIAstartDate = "37";
            string sCA01 = "01";
            string sTotalFAV = "35";
            string sCorridorFactor = "20";
            string sCA07 = "07";
            string Column00 = "00";
            string AllColumns01 = "01";
            string Column02 = "02";
            string sCtraCoverages00 = "00";
            string sCtraCoverages01 = "01";
            string sCtraCoverages02 = "02";
            string iFlag = "00";
            string sBaseNaarOnForce04 = "04";
            string sInforcedBenefit71 = "71";
            string sCumulativeNetAmountatRisk34 = "34";
            string nFrstMatPlanType01 = "01";
            string nScndMatPlanType02 = "02";
            string nThrdMatPlanType03 = "03";
            string nFrthMatPlanType04 = "04";
            string nFrthMatPlanType04_2 = "04";
            string sMatPlanType22 = "22";
            string sMatPlanType34 = "34";
            string sMatPlanType75 = "75";
            string sMatPlanType76 = "76";
            string sMatPlanType77 = "77";
            string sMatPlanType78 = "78";
            string nMatPlanType08 = "08";
            string sMatPlanType80 = "80";
            string sMatPlanType71 = "71";
            double ValHundred = 100;
            string sENH01 = "01";
            string sENH02 = "02";
            string sENH03 = "03";
            string sNew01 = "01";
            string sNew02 = "02";
            string sNew03 = "03";
            string sNew04 = "04";
            string sNew05 = "05";
            string sNew52 = "52";
            string sNew53 = "53";
            string sNew520 = "520";
            string sNew530 = "530";
            string sNew161 = "161";
            string sNew162 = "162";
            string sNew163 = "163";
            string sNew164 = "164";
            string sNew1618 = "1618";
            string sNew06 = "06";
            string sNew07 = "07";
            string sNew08 = "08";
            string sNew09 = "09";
            // Every input follows the same pattern: an empty placeholder list is replaced by the
            // value fetched with ItemAtIndex and cast to List<double?>. The explicit cast throws
            // InvalidCastException if the stored object is another type, such as List<double>.
            List<double?> BaseNAAROnForceAndAPP = new List<double?>(0);
            BaseNAAROnForceAndAPP.AddRange(Enumerable.Repeat<double?>(0.0,0));
            BaseNAAROnForceAndAPP = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseNAARArrayKey"));
            List<double?> NAAROnForcePrimaryAmount = new List<double?>(0);
            NAAROnForcePrimaryAmount.AddRange(Enumerable.Repeat<double?>(0.0,0));
            NAAROnForcePrimaryAmount = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTermNAARArrayKey"));
            List<double?> NAAROnForcePrimaryAdditionalAmount = new List<double?>(0);
            NAAROnForcePrimaryAdditionalAmount.AddRange(Enumerable.Repeat<double?>(0.0,0));
            NAAROnForcePrimaryAdditionalAmount = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTermNAARArrayKey"));
            List<double?> NAAROnForceSecondaryAmount = new List<double?>(0);
            NAAROnForceSecondaryAmount.AddRange(Enumerable.Repeat<double?>(0.0,0));
            NAAROnForceSecondaryAmount = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTermNAARArrayKey"));
            List<double?> NAAROnForceSecondaryAdditionalAmount = new List<double?>(0);
            NAAROnForceSecondaryAdditionalAmount.AddRange(Enumerable.Repeat<double?>(0.0,0));
            NAAROnForceSecondaryAdditionalAmount = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTermNAARArrayKey"));
            List<double?> CumulativeNetAmountatRisk = new List<double?>();
            // CumulativeNetAmountatRisk sums the base array and the four term NAAR arrays. Its
            // length comes from GetMinLength over all five, and the loop indexes each of them, so
            // none may be shorter than that count.
            AsHelper.Resize<double?>(ref CumulativeNetAmountatRisk, AsHelper.GetMinLength(new IList[] {BaseNAAROnForceAndAPP,NAAROnForcePrimaryAmount,NAAROnForcePrimaryAdditionalAmount,NAAROnForceSecondaryAmount,NAAROnForceSecondaryAdditionalAmount}));
            for(int i =0 ; i < CumulativeNetAmountatRisk.Count; i++)
            {
            // A null element in any of the five inputs makes the (double) cast throw
            // InvalidOperationException. Example: 100000 + 25000 + 0 + 10000 + 0 gives 135000
            // after AsHelper.Round with 2 digits.
            CumulativeNetAmountatRisk[i]=AsHelper.Round(((double)BaseNAAROnForceAndAPP[i]+(double)NAAROnForcePrimaryAmount[i]+(double)NAAROnForcePrimaryAdditionalAmount[i]+(double)NAAROnForceSecondaryAmount[i]+(double)NAAROnForceSecondaryAdditionalAmount[i]),2);
            }
            List<double?> NSPRateArray = new List<double?>(0);
            NSPRateArray.AddRange(Enumerable.Repeat<double?>(0.0,0));
            NSPRateArray = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "NSPRateArrayKey"));
            // Only the clone is read below; NSPRateArray itself is not used again in this method.
            List<double?> NSPRateArrayClone = AsHelper.DeepClone<double?>(NSPRateArray);
            List<double?> PUADB = new List<double?>(0);
            PUADB.AddRange(Enumerable.Repeat<double?>(0.0,0));
            PUADB = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "PUADeathBenefitArrayKey"));
            List<double?> PreInforcedAmount = new List<double?>();
            AsHelper.Resize<double?>(ref PreInforcedAmount, AsHelper.GetMinLength(new IList[] {PUADB,NSPRateArrayClone}));
            for(int i =0 ; i < PreInforcedAmount.Count; i++)
            {
            // The rate is scaled by 0.001, so it works per thousand. Example: a PUA death benefit
            // of 10000 with a rate of 250 gives 10000 × (1 − 0.25) = 7500. The result is not
            // rounded here; rounding happens only in the final total.
            PreInforcedAmount[i]=((double)PUADB[i]*(Num1-(0.001*(double)NSPRateArrayClone[i])));
            }
            List<double?> EnhNSPRateArray = new List<double?>(0);
            EnhNSPRateArray.AddRange(Enumerable.Repeat<double?>(0.0,0));
            EnhNSPRateArray = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "EnhNPRRateArrayKey"));
            List<double?> EnhancedDB = new List<double?>(0);
            EnhancedDB.AddRange(Enumerable.Repeat<double?>(0.0,0));
            EnhancedDB = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "EnhanceDeathBenefitArrayKey"));
            List<double?> EnhancedAmount = new List<double?>();
            AsHelper.Resize<double?>(ref EnhancedAmount, AsHelper.GetMinLength(new IList[] {EnhancedDB,EnhNSPRateArray}));
            for(int i =0 ; i < EnhancedAmount.Count; i++)
            {
            // Applies the same per-thousand reduction to the enhanced death benefit, using the
            // rates stored under EnhNPRRateArrayKey. Example: 2000 with a rate of 100 gives 2000 ×
            // 0.9 = 1800.
            EnhancedAmount[i]=((double)EnhancedDB[i]*(Num1-(0.001*(double)EnhNSPRateArray[i])));
            }
            List<double?> BasePreInForcedAmount = new List<double?>(0);
            BasePreInForcedAmount.AddRange(Enumerable.Repeat<double?>(0.0,0));
            BasePreInForcedAmount = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseNCPIAmountArrayKey"));
            List<double?> PrimaryTermPreInForcedAmount = new List<double?>(0);
            PrimaryTermPreInForcedAmount.AddRange(Enumerable.Repeat<double?>(0.0,0));
            PrimaryTermPreInForcedAmount = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTermNCPIAmountArrayKey"));
            List<double?> PrimaryAdditionalTermPreInForcedAmount = new List<double?>(0);
            PrimaryAdditionalTermPreInForcedAmount.AddRange(Enumerable.Repeat<double?>(0.0,0));
            PrimaryAdditionalTermPreInForcedAmount = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTermNCPIAmountArrayKey"));
            List<double?> SecondaryTermPreInForcedAmount = new List<double?>(0);
            SecondaryTermPreInForcedAmount.AddRange(Enumerable.Repeat<double?>(0.0,0));
            SecondaryTermPreInForcedAmount = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTermNCPIAmountArrayKey"));
            List<double?> SecondaryAdditionalTermPreInForcedAmount = new List<double?>(0);
            SecondaryAdditionalTermPreInForcedAmount.AddRange(Enumerable.Repeat<double?>(0.0,0));
            SecondaryAdditionalTermPreInForcedAmount = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTermNCPIAmountArrayKey"));
            List<double?> PrimaryTermPAForceAmount = new List<double?>(0);
            PrimaryTermPAForceAmount.AddRange(Enumerable.Repeat<double?>(0.0,0));
            PrimaryTermPAForceAmount = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey"));
            List<double?> SecondaryTermPAForceAmount = new List<double?>(0);
            SecondaryTermPAForceAmount.AddRange(Enumerable.Repeat<double?>(0.0,0));
            SecondaryTermPAForceAmount = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey"));
            List<double?> TotalPreInforcedAmount = new List<double?>();
            // Seven arrays feed this total, including the primary and secondary CTB premium
            // arrays; as above, its length comes from GetMinLength over all seven.
            AsHelper.Resize<double?>(ref TotalPreInforcedAmount, AsHelper.GetMinLength(new IList[] {BasePreInForcedAmount,PrimaryTermPreInForcedAmount,PrimaryAdditionalTermPreInForcedAmount,SecondaryTermPreInForcedAmount,SecondaryAdditionalTermPreInForcedAmount,PrimaryTermPAForceAmount,SecondaryTermPAForceAmount}));
            for(int i =0 ; i < TotalPreInforcedAmount.Count; i++)
            {
            // Example: base 500, four term amounts of 50 each, and CTB premiums of 30 and 20 give
            // 500 + 200 + 50 = 750 before rounding to 2 digits.
            TotalPreInforcedAmount[i]=AsHelper.Round(((double)BasePreInForcedAmount[i]+(double)PrimaryTermPreInForcedAmount[i]+(double)PrimaryAdditionalTermPreInForcedAmount[i]+(double)SecondaryTermPreInForcedAmount[i]+(double)SecondaryAdditionalTermPreInForcedAmount[i]+(double)PrimaryTermPAForceAmount[i]+(double)SecondaryTermPAForceAmount[i]),2);
            }
            List<double?> BasePreInForcedRateArray = new List<double?>(0);
            BasePreInForcedRateArray.AddRange(Enumerable.Repeat<double?>(0.0,0));
            BasePreInForcedRateArray = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseNCPIRateArrayKey"));
            List<double?> X = new List<double?>();
            AsHelper.Resize<double?>(ref X, AsHelper.GetMinLength(new IList[] {BasePreInForcedRateArray}));
            for(int i =0 ; i < X.Count; i++)
            {
            // X is the base rate passed through AsHelper.MinOf with 1.0. Taken as a minimum, a
            // rate of 1.2 becomes 1.0 and 0.8 stays 0.8, so X is a factor of at most one.
            X[i]=AsHelper.MinOf(1.0,(double)BasePreInForcedRateArray[i]);
            }
            List<double?> PreInforcedDBPremiumArray = new List<double?>();
            AsHelper.Resize<double?>(ref PreInforcedDBPremiumArray, AsHelper.GetMinLength(new IList[] {X,PreInforcedAmount}));
            for(int i =0 ; i < PreInforcedDBPremiumArray.Count; i++)
            {
            // Example: an X of 0.8 and a pre-inforced amount of 7500 give 6000; this product is
            // not rounded until the NCPI total below.
            PreInforcedDBPremiumArray[i]=((double)X[i]*(double)PreInforcedAmount[i]);
            }
            List<double?> EnhDBPremiumArray = new List<double?>();
            AsHelper.Resize<double?>(ref EnhDBPremiumArray, AsHelper.GetMinLength(new IList[] {X,EnhancedAmount}));
            for(int i =0 ; i < EnhDBPremiumArray.Count; i++)
            {
            // The enhanced amount is scaled by the same base-rate factor X, not by
            // EnhNSPRateArray, which was already applied when EnhancedAmount was built. Example:
            // 0.8 × 1800 = 1440.
            EnhDBPremiumArray[i]=((double)X[i]*(double)EnhancedAmount[i]);
            }
            List<int?> LapseTriggerArray = new List<int?>(0);
            LapseTriggerArray.AddRange(Enumerable.Repeat<int?>(0,0));
            // Read as List<int?>; the cast throws if the dividends collection stores these
            // triggers in any other list type.
            LapseTriggerArray = (List<int?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "LapseTriggerArrayKey"));
            List<double?> TotalNAARArray = new List<double?>();
            AsHelper.Resize<double?>(ref TotalNAARArray, AsHelper.GetMinLength(new IList[] {LapseTriggerArray,CumulativeNetAmountatRisk,PreInforcedAmount,EnhancedAmount}));
            for(int i =0 ; i < TotalNAARArray.Count; i++)
            {
            // The trigger multiplies the whole year's sum, so a trigger of 0 zeroes that year and
            // 1 keeps it. Example: 1 × (135000 + 7500 + 1800) = 144300. A null trigger makes
            // .Value throw InvalidOperationException.
            TotalNAARArray[i]=AsHelper.Round((LapseTriggerArray[i].Value*((double)CumulativeNetAmountatRisk[i]+(double)PreInforcedAmount[i]+(double)EnhancedAmount[i])),2);
            }
            List<double?> TotalNCPIAmountArray = new List<double?>();
            AsHelper.Resize<double?>(ref TotalNCPIAmountArray, AsHelper.GetMinLength(new IList[] {LapseTriggerArray,TotalPreInforcedAmount,PreInforcedDBPremiumArray,EnhDBPremiumArray}));
            for(int i =0 ; i < TotalNCPIAmountArray.Count; i++)
            {
            // Applies the same trigger gating to the NCPI total. Example: 1 × (750 + 6000 + 1440)
            // = 8190, rounded with AsHelper.Round to 2 digits. The same trigger index is used as
            // for TotalNAARArray.
            TotalNCPIAmountArray[i]=AsHelper.Round((LapseTriggerArray[i].Value*((double)TotalPreInforcedAmount[i]+(double)PreInforcedDBPremiumArray[i]+(double)EnhDBPremiumArray[i])),2);
            }
            // Both result arrays are fully computed before either write, so the order of these two
            // writes does not change their contents.
            AsHelper.CollectionSetValue(DividendsDataCollection, "TotalNAARArrayKey", TotalNAARArray);
            AsHelper.CollectionSetValue(DividendsDataCollection, "TotalNCPIAmountArrayKey", TotalNCPIAmountArray);
            // Returns the premiums dictionary that was passed in; this method writes nothing into
            // it directly.
            return PremiumsDataCollection;
        }
    }
}
