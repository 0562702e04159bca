/*
 * Combines per-year base and rider premium arrays, held in a shared string-keyed dictionary, into
 * annual and monthly totals, and writes those totals back into the same dictionary. Execute first
 * reads the number of illustrated years and the premium frequency. It then fetches each component
 * array by key, sums primary and secondary parts into per-rider totals, and sums those into a
 * benefit total, an overall premium total and a full-year insurance cost. The annual pass stores
 * its three results before the monthly pass begins; the monthly pass repeats the same sums on
 * monthly arrays, except that the monthly overall total is scaled from the annual overall total.
 * The method depends on the caller having stored every component array under its key beforehand,
 * because it only reads them.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    
    #pragma warning disable 109, 114, 219, 429, 162
    
    /// <summary>
    /// Holds no per-call state; the only static member is the shared helper, and all working data
    /// lives in the dictionary passed to Execute.
    /// </summary>
    public static class Function_WLIllustrationCalcTotalPremium
    {
        /// <summary>
        /// Resolved once from the Ninject kernel during type initialisation and reused by every
        /// call; every conversion, lookup, resize, rounding and store step in Execute goes through
        /// it. A failure to resolve surfaces as a TypeInitializationException the first time the
        /// class is used.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// Reads component arrays from PremiumsDataCollection, derives totals and stores seven
        /// result arrays under their keys. Every element read inside a summing loop must be
        /// non-null, because each sum takes .Value, which throws InvalidOperationException on a
        /// null entry.
        /// </summary>
        public static Dictionary<string,object> Execute(IllustrationContext illusCtx, Dictionary<string,object> PremiumsDataCollection)
        {
            // Locals fall into three groups: annual arrays, their monthly counterparts, and the
            // full-year cost. The total and monthly-total lists start empty and get their length
            // later from Resize before their loops fill them.
            string monthlyFrequency = default(string);
            double monthlyPremiumFactor = 0;
            int yearsToIllustrate = 0;
            string premiumFrequency = default(string);
            List<double?> primaryTermPremiums = new List<double?>();
            List<double?> primaryAdditionalTermPremiums = new List<double?>();
            List<double?> secondaryTermPremiums = new List<double?>();
            List<double?> secondaryAdditionalTermPremiums = new List<double?>();
            List<double?> primaryAdbPremiums = new List<double?>();
            List<double?> secondaryAdbPremiums = new List<double?>();
            List<double?> primaryCtbPremiums = new List<double?>();
            List<double?> secondaryCtbPremiums = new List<double?>();
            List<double?> primaryTdbPremiums = new List<double?>();
            List<double?> secondaryTdbPremiums = new List<double?>();
            List<double?> totalBasePremiums = new List<double?>();
            List<double?> totalBasePremiumsWithPolFee = new List<double?>();
            List<double?> totalGibPremiums = new List<double?>();
            List<double?> totalBvpbPremiums = new List<double?>();
            List<double?> totalOwbPremiums = new List<double?>();
            List<double?> totalRopdPremiums = new List<double?>();
            List<double?> totalCtbPremiums = new List<double?>();
            List<double?> totalAdbPremiums = new List<double?>();
            List<double?> totalTdbPremiums = new List<double?>();
            List<double?> totalTermPremiums = new List<double?>();
            List<double?> totalBenefitPremiums = new List<double?>();
            List<double?> totalBenefitWithoutTermPremiums = new List<double?>();
            List<double?> totalPremiums = new List<double?>();
            List<double?> monthlyPrimaryTermPremiums = new List<double?>();
            List<double?> monthlyPrimaryAdditionalTermPremiums = new List<double?>();
            List<double?> monthlySecondaryTermPremiums = new List<double?>();
            List<double?> monthlySecondaryAdditionalTermPremiums = new List<double?>();
            List<double?> monthlyPrimaryAdbPremiums = new List<double?>();
            List<double?> monthlySecondaryAdbPremiums = new List<double?>();
            List<double?> monthlyPrimaryCtbPremiums = new List<double?>();
            List<double?> monthlySecondaryCtbPremiums = new List<double?>();
            List<double?> monthlyPrimaryTdbPremiums = new List<double?>();
            List<double?> monthlySecondaryTdbPremiums = new List<double?>();
            List<double?> monthlyTotalBasePremiums = new List<double?>();
            List<double?> monthlyTotalBasePremiumsWithPolFee = new List<double?>();
            List<double?> monthlyTotalGibPremiums = new List<double?>();
            List<double?> monthlyTotalBvpbPremiums = new List<double?>();
            List<double?> monthlyTotalOwbPremiums = new List<double?>();
            List<double?> monthlyTotalRopdPremiums = new List<double?>();
            List<double?> monthlyTotalCtbPremiums = new List<double?>();
            List<double?> monthlyTotalAdbPremiums = new List<double?>();
            List<double?> monthlyTotalTdbPremiums = new List<double?>();
            List<double?> monthlyTotalTermPremiums = new List<double?>();
            List<double?> monthlyTotalBenefitPremiums = new List<double?>();
            List<double?> monthlyTotalBenefitWithoutTermPremiums = new List<double?>();
            List<double?> monthlyTotalPremiums = new List<double?>();
            List<double?> fullYearInsuranceCosts = new List<double?>();
            // Reference value for the frequency test near the end. The test is an exact string
            // match, so premiumFrequency must convert to exactly "12" for the monthly full-year
            // cost to be used.
            monthlyFrequency = Convert.ToString("12");
            // Multiplier that turns each year's annual overall premium into the monthly overall
            // premium; for example, an annual total of 1,000.00 becomes 90.00.
            monthlyPremiumFactor = AsHelper.ToDouble((object)0.09);
            // Only sets the capacity and zero-fill of the placeholder lists below. Every loop
            // length comes from the arrays themselves through GetMinLength, not from this value.
            yearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            // Converted to a string so it can be compared with monthlyFrequency; an integer 12
            // stored under the key converts to "12" and selects the monthly full-year cost.
            premiumFrequency = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));
            // Each component follows the same three-step pattern. A list of yearsToIllustrate
            // zeros is built, then the variable is reassigned to the value returned for the key,
            // so later sums see the stored values. The cast throws InvalidCastException if that
            // value is a non-null object that is not a List<double?>.
            primaryTermPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            primaryTermPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            primaryTermPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey");
            primaryAdditionalTermPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            primaryAdditionalTermPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            primaryAdditionalTermPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey");
            secondaryTermPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            secondaryTermPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            secondaryTermPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey");
            secondaryAdditionalTermPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            secondaryAdditionalTermPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            secondaryAdditionalTermPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey");
            primaryAdbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            primaryAdbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            primaryAdbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey");
            secondaryAdbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            secondaryAdbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            secondaryAdbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey");
            primaryCtbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            primaryCtbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            primaryCtbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");
            secondaryCtbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            secondaryCtbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            secondaryCtbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");
            primaryTdbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            primaryTdbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            primaryTdbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey");
            secondaryTdbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            secondaryTdbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            secondaryTdbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey");
            // Base premium without the policy fee; it feeds only the full-year insurance cost,
            // while the overall total uses the with-fee array loaded next.
            totalBasePremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            totalBasePremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            totalBasePremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumArrayKey");
            totalBasePremiumsWithPolFee = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            totalBasePremiumsWithPolFee.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            totalBasePremiumsWithPolFee = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumWithPolFeeArrayKey");
            totalGibPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            totalGibPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            totalGibPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalGIBPremiumArrayKey");
            totalBvpbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            totalBvpbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            totalBvpbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBVPBPremiumArrayKey");
            totalOwbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            totalOwbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            totalOwbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalOWBPremiumArrayKey");
            totalRopdPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            totalRopdPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            totalRopdPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalROPDPremiumArrayKey");
            // The result length is what GetMinLength returns for the two inputs. The loop then
            // reads both inputs at every index below that length, so each input must have at least
            // that many entries or indexing throws ArgumentOutOfRangeException.
            AsHelper.Resize(ref totalCtbPremiums, AsHelper.GetMinLength((IList[])new List<double?>[2]
            {
                primaryCtbPremiums,
                secondaryCtbPremiums
            }));
            // Only totalCtbPremiums is written; the primary and secondary inputs are read, never
            // modified.
            for (int i = 0; i < totalCtbPremiums.Count; i++)
            {
                // Per-year CTB total: for example, primary [10, 12] and secondary [4, 0] give [14,
                // 12].
                totalCtbPremiums[i] = primaryCtbPremiums[i].Value + secondaryCtbPremiums[i].Value;
            }
            // Same pairing for ADB. It must finish before the benefit totals, which read
            // totalAdbPremiums.
            AsHelper.Resize(ref totalAdbPremiums, AsHelper.GetMinLength((IList[])new List<double?>[2]
            {
                primaryAdbPremiums,
                secondaryAdbPremiums
            }));
            for (int i = 0; i < totalAdbPremiums.Count; i++)
            {
                totalAdbPremiums[i] = primaryAdbPremiums[i].Value + secondaryAdbPremiums[i].Value;
            }
            // Same pairing for TDB, also needed by both benefit totals below.
            AsHelper.Resize(ref totalTdbPremiums, AsHelper.GetMinLength((IList[])new List<double?>[2]
            {
                primaryTdbPremiums,
                secondaryTdbPremiums
            }));
            for (int i = 0; i < totalTdbPremiums.Count; i++)
            {
                totalTdbPremiums[i] = primaryTdbPremiums[i].Value + secondaryTdbPremiums[i].Value;
            }
            // Four term sources are combined: primary and secondary, each with its additional-term
            // array, and all four must cover the resulting length.
            AsHelper.Resize(ref totalTermPremiums, AsHelper.GetMinLength((IList[])new List<double?>[4]
            {
                primaryTermPremiums,
                primaryAdditionalTermPremiums,
                secondaryTermPremiums,
                secondaryAdditionalTermPremiums
            }));
            for (int i = 0; i < totalTermPremiums.Count; i++)
            {
                // For example, 100 + 20 + 80 + 0 gives a term total of 200 for that year.
                totalTermPremiums[i] = primaryTermPremiums[i].Value + primaryAdditionalTermPremiums[i].Value + secondaryTermPremiums[i].Value + secondaryAdditionalTermPremiums[i].Value;
            }
            // Reads the CTB, ADB, term and TDB totals computed above, so this block must stay
            // after them. It adds those totals to the GIB, BVPB, OWB and ROPD arrays read directly
            // from the dictionary.
            AsHelper.Resize(ref totalBenefitPremiums, AsHelper.GetMinLength((IList[])new List<double?>[8]
            {
                totalGibPremiums,
                totalBvpbPremiums,
                totalCtbPremiums,
                totalAdbPremiums,
                totalTermPremiums,
                totalTdbPremiums,
                totalOwbPremiums,
                totalRopdPremiums
            }));
            for (int i = 0; i < totalBenefitPremiums.Count; i++)
            {
                // Eight-way sum per year: GIB 30 + BVPB 20 + CTB 14 + ADB 6 + term 200 + TDB 10 +
                // OWB 15 + ROPD 5 gives 300.
                totalBenefitPremiums[i] = totalGibPremiums[i].Value + totalBvpbPremiums[i].Value + totalCtbPremiums[i].Value + totalAdbPremiums[i].Value + totalTermPremiums[i].Value + totalTdbPremiums[i].Value + totalOwbPremiums[i].Value + totalRopdPremiums[i].Value;
            }
            // Uses the same inputs minus the term total, so each year's value equals the benefit
            // total less totalTermPremiums, apart from floating-point rounding.
            AsHelper.Resize(ref totalBenefitWithoutTermPremiums, AsHelper.GetMinLength((IList[])new List<double?>[7]
            {
                totalGibPremiums,
                totalBvpbPremiums,
                totalCtbPremiums,
                totalAdbPremiums,
                totalTdbPremiums,
                totalOwbPremiums,
                totalRopdPremiums
            }));
            for (int i = 0; i < totalBenefitWithoutTermPremiums.Count; i++)
            {
                // With the figures from the benefit example above, leaving out the term total of
                // 200 gives 100.
                totalBenefitWithoutTermPremiums[i] = totalGibPremiums[i].Value + totalBvpbPremiums[i].Value + totalCtbPremiums[i].Value + totalAdbPremiums[i].Value + totalTdbPremiums[i].Value + totalOwbPremiums[i].Value + totalRopdPremiums[i].Value;
            }
            // The overall annual premium pairs the benefit total with the base premium that
            // includes the policy fee, not with the fee-free base array.
            AsHelper.Resize(ref totalPremiums, AsHelper.GetMinLength((IList[])new List<double?>[2]
            {
                totalBenefitPremiums,
                totalBasePremiumsWithPolFee
            }));
            for (int i = 0; i < totalPremiums.Count; i++)
            {
                // For example, benefit 300 + base with policy fee 1,200 gives 1,500 for that year.
                totalPremiums[i] = totalBenefitPremiums[i].Value + totalBasePremiumsWithPolFee[i].Value;
            }
            // The annual full-year cost uses the fee-free base premium plus the term and ROPD
            // totals. The monthly branch further down replaces it when the premium frequency is
            // "12".
            AsHelper.Resize(ref fullYearInsuranceCosts, AsHelper.GetMinLength((IList[])new List<double?>[3]
            {
                totalBasePremiums,
                totalTermPremiums,
                totalRopdPremiums
            }));
            for (int i = 0; i < fullYearInsuranceCosts.Count; i++)
            {
                // For example, base 1,000 + term 200 + ROPD 5 gives 1,205.
                fullYearInsuranceCosts[i] = totalBasePremiums[i].Value + totalTermPremiums[i].Value + totalRopdPremiums[i].Value;
            }
            // The three annual results are stored before any monthly array is read. The monthly
            // overall total below uses the local totalPremiums, not a value read back from the
            // dictionary.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBenefitPremiumArrayKey", totalBenefitPremiums);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBenefitWithoutTermPremiumArrayKey", totalBenefitWithoutTermPremiums);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalPremiumArrayKey", totalPremiums);
            // Monthly inputs follow the same placeholder-then-reassign pattern, reading the
            // monthly counterpart of each annual key.
            monthlyPrimaryTermPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlyPrimaryTermPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlyPrimaryTermPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPrimaryTotalTermPremiumArrayKey");
            monthlyPrimaryAdditionalTermPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlyPrimaryAdditionalTermPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlyPrimaryAdditionalTermPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPrimaryAdditionalTotalTermPremiumArrayKey");
            monthlySecondaryTermPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlySecondaryTermPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlySecondaryTermPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlySecondaryTotalTermPremiumArrayKey");
            monthlySecondaryAdditionalTermPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlySecondaryAdditionalTermPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlySecondaryAdditionalTermPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlySecondaryAdditionalTotalTermPremiumArrayKey");
            monthlyPrimaryAdbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlyPrimaryAdbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlyPrimaryAdbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPrimaryTotalADBPremiumArrayKey");
            monthlySecondaryAdbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlySecondaryAdbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlySecondaryAdbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlySecondaryTotalADBPremiumArrayKey");
            monthlyPrimaryCtbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlyPrimaryCtbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlyPrimaryCtbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPrimaryTotalCTBPremiumArrayKey");
            monthlySecondaryCtbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlySecondaryCtbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlySecondaryCtbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlySecondaryTotalCTBPremiumArrayKey");
            monthlyPrimaryTdbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlyPrimaryTdbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlyPrimaryTdbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPrimaryTotalTDBPremiumArrayKey");
            monthlySecondaryTdbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlySecondaryTdbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlySecondaryTdbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlySecondaryTotalTDBPremiumArrayKey");
            monthlyTotalBasePremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlyTotalBasePremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlyTotalBasePremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalBasePremiumArrayKey");
            monthlyTotalBasePremiumsWithPolFee = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlyTotalBasePremiumsWithPolFee.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlyTotalBasePremiumsWithPolFee = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalBasePremiumWithPolFeeArrayKey");
            monthlyTotalGibPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlyTotalGibPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlyTotalGibPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalGIBPremiumArrayKey");
            monthlyTotalBvpbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlyTotalBvpbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlyTotalBvpbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalBVPBPremiumArrayKey");
            monthlyTotalOwbPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlyTotalOwbPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlyTotalOwbPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalOWBPremiumArrayKey");
            monthlyTotalRopdPremiums = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
            monthlyTotalRopdPremiums.AddRange(Enumerable.Repeat((double?)0.0, AsHelper.ToInt(yearsToIllustrate)));
            monthlyTotalRopdPremiums = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalROPDPremiumArrayKey");
            // Monthly rider totals mirror the annual ones under the same length rule: each input
            // must have at least as many entries as GetMinLength returns.
            AsHelper.Resize(ref monthlyTotalCtbPremiums, AsHelper.GetMinLength((IList[])new List<double?>[2]
            {
                monthlyPrimaryCtbPremiums,
                monthlySecondaryCtbPremiums
            }));
            // Writes only the monthly CTB total; the monthly inputs stay unchanged.
            for (int i = 0; i < monthlyTotalCtbPremiums.Count; i++)
            {
                monthlyTotalCtbPremiums[i] = monthlyPrimaryCtbPremiums[i].Value + monthlySecondaryCtbPremiums[i].Value;
            }
            AsHelper.Resize(ref monthlyTotalAdbPremiums, AsHelper.GetMinLength((IList[])new List<double?>[2]
            {
                monthlyPrimaryAdbPremiums,
                monthlySecondaryAdbPremiums
            }));
            for (int i = 0; i < monthlyTotalAdbPremiums.Count; i++)
            {
                monthlyTotalAdbPremiums[i] = monthlyPrimaryAdbPremiums[i].Value + monthlySecondaryAdbPremiums[i].Value;
            }
            AsHelper.Resize(ref monthlyTotalTdbPremiums, AsHelper.GetMinLength((IList[])new List<double?>[2]
            {
                monthlyPrimaryTdbPremiums,
                monthlySecondaryTdbPremiums
            }));
            for (int i = 0; i < monthlyTotalTdbPremiums.Count; i++)
            {
                monthlyTotalTdbPremiums[i] = monthlyPrimaryTdbPremiums[i].Value + monthlySecondaryTdbPremiums[i].Value;
            }
            // The monthly term total combines the four monthly term arrays and feeds both the
            // monthly benefit total and the monthly full-year cost.
            AsHelper.Resize(ref monthlyTotalTermPremiums, AsHelper.GetMinLength((IList[])new List<double?>[4]
            {
                monthlyPrimaryTermPremiums,
                monthlyPrimaryAdditionalTermPremiums,
                monthlySecondaryTermPremiums,
                monthlySecondaryAdditionalTermPremiums
            }));
            for (int i = 0; i < monthlyTotalTermPremiums.Count; i++)
            {
                monthlyTotalTermPremiums[i] = monthlyPrimaryTermPremiums[i].Value + monthlyPrimaryAdditionalTermPremiums[i].Value + monthlySecondaryTermPremiums[i].Value + monthlySecondaryAdditionalTermPremiums[i].Value;
            }
            // The monthly benefit total depends on the four monthly totals above. It is stored,
            // but it does not feed the monthly overall total, which is scaled from the annual
            // figure instead.
            AsHelper.Resize(ref monthlyTotalBenefitPremiums, AsHelper.GetMinLength((IList[])new List<double?>[8]
            {
                monthlyTotalGibPremiums,
                monthlyTotalBvpbPremiums,
                monthlyTotalCtbPremiums,
                monthlyTotalAdbPremiums,
                monthlyTotalTermPremiums,
                monthlyTotalTdbPremiums,
                monthlyTotalOwbPremiums,
                monthlyTotalRopdPremiums
            }));
            for (int i = 0; i < monthlyTotalBenefitPremiums.Count; i++)
            {
                monthlyTotalBenefitPremiums[i] = monthlyTotalGibPremiums[i].Value + monthlyTotalBvpbPremiums[i].Value + monthlyTotalCtbPremiums[i].Value + monthlyTotalAdbPremiums[i].Value + monthlyTotalTermPremiums[i].Value + monthlyTotalTdbPremiums[i].Value + monthlyTotalOwbPremiums[i].Value + monthlyTotalRopdPremiums[i].Value;
            }
            // Same as the monthly benefit total without the term component, matching the annual
            // without-term calculation.
            AsHelper.Resize(ref monthlyTotalBenefitWithoutTermPremiums, AsHelper.GetMinLength((IList[])new List<double?>[7]
            {
                monthlyTotalGibPremiums,
                monthlyTotalBvpbPremiums,
                monthlyTotalCtbPremiums,
                monthlyTotalAdbPremiums,
                monthlyTotalTdbPremiums,
                monthlyTotalOwbPremiums,
                monthlyTotalRopdPremiums
            }));
            for (int i = 0; i < monthlyTotalBenefitWithoutTermPremiums.Count; i++)
            {
                monthlyTotalBenefitWithoutTermPremiums[i] = monthlyTotalGibPremiums[i].Value + monthlyTotalBvpbPremiums[i].Value + monthlyTotalCtbPremiums[i].Value + monthlyTotalAdbPremiums[i].Value + monthlyTotalTdbPremiums[i].Value + monthlyTotalOwbPremiums[i].Value + monthlyTotalRopdPremiums[i].Value;
            }
            // Sized from totalPremiums alone, so its length follows the annual overall total
            // whatever the monthly component arrays hold.
            AsHelper.Resize(ref monthlyTotalPremiums, AsHelper.GetMinLength((IList[])new List<double?>[1]
            {
                totalPremiums
            }));
            for (int i = 0; i < monthlyTotalPremiums.Count; i++)
            {
                // Each year's monthly total is the annual total times 0.09, rounded to two places
                // by AsHelper.Round; for example, 1,234.56 × 0.09 = 111.1104, stored as 111.11.
                monthlyTotalPremiums[i] = AsHelper.Round(totalPremiums[i].Value * monthlyPremiumFactor, 2);
            }
            // An ordinal string comparison. Any other frequency, including null, keeps the annual
            // full-year cost computed earlier.
            if (premiumFrequency == monthlyFrequency)
            {
                // Resized again, now to the length GetMinLength returns for the monthly base, term
                // and ROPD arrays. The loop then overwrites every position up to that length.
                AsHelper.Resize(ref fullYearInsuranceCosts, AsHelper.GetMinLength((IList[])new List<double?>[3]
                {
                    monthlyTotalBasePremiums,
                    monthlyTotalTermPremiums,
                    monthlyTotalRopdPremiums
                }));
                for (int i = 0; i < fullYearInsuranceCosts.Count; i++)
                {
                    // Annualises one month's cost: monthly base 50.00, term 10.00 and ROPD 5.00
                    // give 65.00 × 12 = 780.00, rounded to two places.
                    fullYearInsuranceCosts[i] = AsHelper.Round((monthlyTotalBasePremiums[i].Value + monthlyTotalTermPremiums[i].Value + monthlyTotalRopdPremiums[i].Value) * 12.0, 2);
                }
            }
            // The monthly results are stored after the frequency branch, next to their annual
            // counterparts stored earlier.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBenefitPremiumArrayKey", monthlyTotalBenefitPremiums);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBenefitWithoutTermPremiumArrayKey", monthlyTotalBenefitWithoutTermPremiums);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey", monthlyTotalPremiums);
            // Stored last, so this key receives whichever version of the full-year cost the
            // frequency test selected.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearInsuranceCostArrayKey", fullYearInsuranceCosts);
            // Returns the same dictionary object the caller passed in, after the
            // CollectionSetValue calls for all seven result keys.
            return PremiumsDataCollection;
        }
    }
}
