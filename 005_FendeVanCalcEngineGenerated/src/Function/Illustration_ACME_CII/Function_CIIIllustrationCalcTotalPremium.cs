/// <summary>
/// Version : 2.3.0.0
/// </summary>
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    /// <summary>
    /// Computes the total premium schedule for one illustration. It first has the base premium
    /// function, and each optional premium function whose trigger is set, work on the premiums
    /// collection. It then reads their per-index arrays back and derives the total, monthly total,
    /// other-optional-benefit and monthly base breakdowns. Each result is written back into the
    /// same collection. All the work happens in the single static Execute method; the class keeps
    /// no state beyond the shared helper.
    /// </summary>
    public static class Function_CIIIllustrationCalcTotalPremium
    {
        /// <summary>
        /// The helper is resolved from the Ninject kernel once, when the class is first used, and
        /// every lookup, numeric conversion, rounding, resize and store in Execute goes through it;
        /// an exception thrown while resolving it comes from the static initializer and surfaces as
        /// a TypeInitializationException whenever the class is used.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Preconditions: SegmentsDataCollection must hold the five trigger keys, and after the
        /// premium functions run, the premiums collection must hold every array key read below as a
        /// List&lt;double?&gt; with non-null entries at every index the loops touch. Otherwise the
        /// casts throw InvalidCastException or .Value throws InvalidOperationException. The
        /// PremiumsDataCollection parameter is reassigned with each called function's return value,
        /// so the dictionary returned is the one the last executed function handed back, with this
        /// method's keys set on it.
        /// </summary>
        public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, Dictionary<string, Object> IllustrationInputDataCollection, Dictionary<string, Object> SegmentsDataCollection, Dictionary<string, Object> RolesDataCollection, Dictionary<string, Object> PremiumsDataCollection)
        {
            #region Variable_Declaration
            string ValueDD01 = default(System.String);
            string ValueDD02 = default(System.String);
            string ValueDD03 = default(System.String);
            string ValueDD04 = default(System.String);
            string ValueDD05 = default(System.String);
            string ValueDD06 = default(System.String);
            string ValueDD07 = default(System.String);
            string ValueDD08 = default(System.String);
            string ValueDD09 = default(System.String);
            string ValueDD10 = default(System.String);
            string ValueDD11 = default(System.String);
            string ValueDD12 = default(System.String);
            string ValueDD13 = default(System.String);
            int ValueN01 = default(System.Int32);
            int ValueN02 = default(System.Int32);
            int ValueN03 = default(System.Int32);
            int ValueN04 = default(System.Int32);
            int ValueN05 = default(System.Int32);
            int ValueN06 = default(System.Int32);
            int ValueN07 = default(System.Int32);
            int ValueN08 = default(System.Int32);
            int ValueN09 = default(System.Int32);
            int ValueN10 = default(System.Int32);
            double ValueND01 = default(System.Double);
            double ValueND02 = default(System.Double);
            string ValueDT01 = default(System.String);
            string ValueDT02 = default(System.String);
            string ValueDT03 = default(System.String);
            string ValueDT04 = default(System.String);
            string ValueDT05 = default(System.String);
            string ValueDT06 = default(System.String);
            string ValueDT07 = default(System.String);
            string ValueDT08 = default(System.String);
            string ValueDT09 = default(System.String);
            string ValueDT10 = default(System.String);
            string ValueDT11 = default(System.String);
            string ValueDT12 = default(System.String);
            string ValueDT13 = default(System.String);
            string ValueDT14 = default(System.String);
            string ValueDT15 = default(System.String);
            string ValueDT16 = default(System.String);
            string ValueDT17 = default(System.String);
            string ValueDT18 = default(System.String);
            string ValueDT19 = default(System.String);
            string ValueDT31 = default(System.String);
            string ValueDT32 = default(System.String);
            string ValueDT33 = default(System.String);
            string ValueDT34 = default(System.String);
            string ValueDT35 = default(System.String);
            string ValueDT36 = default(System.String);
            string ValueDT37 = default(System.String);
            double ValueD01 = default(System.Double);
            double ValueD02 = default(System.Double);
            double ValueD03 = default(System.Double);
            double ValueD04 = default(System.Double);
            double ValueD05 = default(System.Double);
            double ValueD06 = default(System.Double);
            double ValueD07 = default(System.Double);
            double ValueD08 = default(System.Double);
            int ValueBN01 = default(System.Int32);
            int ValueBN02 = default(System.Int32);
            string ValueDT20 = default(System.String);
            string ValueDT21 = default(System.String);
            string ValueDT22 = default(System.String);
            string ValueDT23 = default(System.String);
            string ValueDT24 = default(System.String);
            string ValueDT25 = default(System.String);
            double ValueD09 = default(System.Double);
            double ValueD10 = default(System.Double);
            double ValueD11 = default(System.Double);
            int ValueN11 = default(System.Int32);
            double ValueD12 = default(System.Double);
            double ValueD13 = default(System.Double);
            int ValueN12 = default(System.Int32);
            int ValueN13 = default(System.Int32);
            double ValueDM = default(System.Double);
            string ValueDT26 = default(System.String);
            string ValueDT27 = default(System.String);
            bool BooleanTRUE = default(System.Boolean);
            bool BooleanFALSE = default(System.Boolean);
            string ValueDT28 = default(System.String);
            string ValueDT29 = default(System.String);
            int ValueIN01 = default(System.Int32);
            int ValueIN02 = default(System.Int32);
            string ValueDT30 = default(System.String);
            double ValueND03 = default(System.Double);
            int ValueIN03 = default(System.Int32);
            int IntegerROPDTriggerKey = default(System.Int32);
            int IntegerROPCTriggerKey = default(System.Int32);
            int IntegerLTCCOTriggerKey = default(System.Int32);
            int IntegerTDBTriggerKey = default(System.Int32);
            int IntegerOWBTriggerKey = default(System.Int32);
            // These lists hold nullable doubles, but each arithmetic step below reads them through
            // .Value, so nulls are never skipped or treated as zero.
            List<Nullable<double>> BaseUnratedPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> BaseRatedPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> ROPDRatedPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> ROPCRatedPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> LTCCORatedPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> TDBRatedPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> OWBRatedPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> PolicyFeeArray = new List<Nullable<double>>();
            List<Nullable<double>> TotalPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> MonthlyTotalPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> OtherOptionalBenefitsArray = new List<Nullable<double>>();
            List<Nullable<double>> MonthlyPolicyFeeArray = new List<Nullable<double>>();
            List<Nullable<double>> MonthlyROPDPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> MonthlyROPCPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> MonthlyLTCCOPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> MonthlyTDBPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> MonthlyOWBPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> MonthlyBasePremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> MonthlyOtherOptionalBenefitsArray = new List<Nullable<double>>();
            List<Nullable<double>> MonthlyBaseUnratedPremiumArray = new List<Nullable<double>>();
            List<Nullable<double>> MonthlyBaseRatedPremiumArray = new List<Nullable<double>>();
            #endregion
            ValueDD01 = System.Convert.ToString("01");
            ValueDD02 = System.Convert.ToString("03");
            ValueDD03 = System.Convert.ToString("01");
            ValueDD04 = System.Convert.ToString("12");
            ValueDD05 = System.Convert.ToString("99");
            ValueDD06 = System.Convert.ToString("01");
            ValueDD07 = System.Convert.ToString("02");
            ValueDD08 = System.Convert.ToString("03");
            ValueDD09 = System.Convert.ToString("01");
            ValueDD10 = System.Convert.ToString("03");
            ValueDD11 = System.Convert.ToString("02");
            ValueDD12 = System.Convert.ToString("04");
            ValueDD13 = System.Convert.ToString("00");
            ValueN01 = AsHelper.ToInt(100);
            ValueN02 = AsHelper.ToInt(65);
            ValueN03 = AsHelper.ToInt(60);
            ValueN04 = AsHelper.ToInt(60);
            ValueN05 = AsHelper.ToInt(70);
            ValueN06 = AsHelper.ToInt(70);
            ValueN07 = AsHelper.ToInt(25);
            ValueN08 = AsHelper.ToInt(17);
            ValueN09 = AsHelper.ToInt(18);
            ValueN10 = AsHelper.ToInt(16);
            // ValueND01 (0.09) is the factor that turns each total into its monthly figure: a
            // total of 1000.00 gives a monthly total of 90.00.
            ValueND01 = AsHelper.ToDouble(0.09);
            ValueND02 = AsHelper.ToDouble(12);
            ValueDT01 = System.Convert.ToString("37");
            ValueDT02 = System.Convert.ToString("01");
            ValueDT03 = System.Convert.ToString("35");
            ValueDT04 = System.Convert.ToString("20");
            ValueDT05 = System.Convert.ToString("07");
            ValueDT06 = System.Convert.ToString("00");
            ValueDT07 = System.Convert.ToString("01");
            ValueDT08 = System.Convert.ToString("02");
            ValueDT09 = System.Convert.ToString("00");
            ValueDT10 = System.Convert.ToString("01");
            ValueDT11 = System.Convert.ToString("02");
            ValueDT12 = System.Convert.ToString("01");
            ValueDT13 = System.Convert.ToString("02");
            ValueDT14 = System.Convert.ToString("03");
            ValueDT15 = System.Convert.ToString("04");
            ValueDT16 = System.Convert.ToString("04");
            ValueDT17 = System.Convert.ToString("76");
            ValueDT18 = System.Convert.ToString("77");
            ValueDT19 = System.Convert.ToString("71");
            ValueDT31 = System.Convert.ToString("69");
            ValueDT32 = System.Convert.ToString("72");
            ValueDT33 = System.Convert.ToString("01");
            ValueDT34 = System.Convert.ToString("02");
            ValueDT35 = System.Convert.ToString("03");
            ValueDT36 = System.Convert.ToString("01");
            ValueDT37 = System.Convert.ToString("02");
            ValueD01 = AsHelper.ToDouble(50000);
            ValueD02 = AsHelper.ToDouble(50000);
            ValueD03 = AsHelper.ToDouble(50000);
            ValueD04 = AsHelper.ToDouble(100000);
            ValueD05 = AsHelper.ToDouble(250000);
            ValueD06 = AsHelper.ToDouble(500000);
            ValueD07 = AsHelper.ToDouble(50000);
            ValueD08 = AsHelper.ToDouble(100000);
            ValueBN01 = AsHelper.ToInt(6);
            ValueBN02 = AsHelper.ToInt(4);
            ValueDT20 = System.Convert.ToString("SLF_CII_T10_LIFEPAY");
            ValueDT21 = System.Convert.ToString("SLF_CII_T75_LIFEPAY");
            ValueDT22 = System.Convert.ToString("SLF_CII_T100_LIFEPAY");
            ValueDT23 = System.Convert.ToString("SLF_CII_T75_LIMPAY15");
            ValueDT24 = System.Convert.ToString("SLF_CII_T100_LIMPAY10");
            ValueDT25 = System.Convert.ToString("SLF_CII_T100_LIMPAY15");
            ValueD09 = AsHelper.ToDouble(-3);
            ValueD10 = AsHelper.ToDouble(-2);
            ValueD11 = AsHelper.ToDouble(999999999999);
            // ValueN13 (1) is the trigger value: an optional premium function runs only when its
            // trigger key converts to exactly 1, so 0, -1 or any other number skips it.
            ValueN13 = AsHelper.ToInt(1);
            ValueDM = AsHelper.ToDouble(1);
            // ValueD12 (0) serves as the fill value for the Enumerable.Repeat placeholders below,
            // which repeat it zero times, so it never lands in any array.
            ValueD12 = AsHelper.ToDouble(0);
            ValueN11 = AsHelper.ToInt(0);
            ValueN12 = AsHelper.ToInt(-1);
            ValueD13 = AsHelper.ToDouble(-1);
            ValueDT26 = System.Convert.ToString("CHECKED");
            ValueDT27 = System.Convert.ToString("UNCHECKED");
            BooleanTRUE = AsHelper.ToBool(true);
            BooleanFALSE = AsHelper.ToBool(false);
            ValueDT28 = System.Convert.ToString("01");
            ValueDT29 = System.Convert.ToString("00");
            ValueIN01 = AsHelper.ToInt(1);
            ValueIN03 = AsHelper.ToInt(0);
            ValueDT30 = System.Convert.ToString("NA");
            ValueND03 = AsHelper.ToDouble(3.141592);
            ValueIN02 = AsHelper.ToInt(2);

            // All five triggers are copied into locals before any premium function runs, so which
            // functions execute depends only on the segments collection as passed in, not on
            // anything the called functions later write to it.
            IntegerROPDTriggerKey = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPDTriggerKey"));
            IntegerROPCTriggerKey = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPCTriggerKey"));
            IntegerLTCCOTriggerKey = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "LTCCOTriggerKey"));
            IntegerTDBTriggerKey = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "TDBTriggerKey"));
            IntegerOWBTriggerKey = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "OWBTriggerKey"));


            // The base premium function runs unconditionally and first; its returned collection
            // replaces PremiumsDataCollection, and every later call and every key read below works
            // on that replacement, so this call must stay ahead of them.
            PremiumsDataCollection = Function_CIIIllustrationCalcBasePremium.Execute(
                    illusCtx,
                    IllustrationInputDataCollection,
                    SegmentsDataCollection,
                    RolesDataCollection,
                    PremiumsDataCollection
                );


            // The ROPD premium function runs only when its trigger is 1; when it is skipped, the
            // ROPDPremiumArrayKey read below takes whatever the collection already held under that
            // key, because the total loop uses that array either way.
            if (IntegerROPDTriggerKey == ValueN13)
            {
                PremiumsDataCollection = Function_CIIIllustrationCalcROPDPremium.Execute(
                    illusCtx,
                    IllustrationInputDataCollection,
                    SegmentsDataCollection,
                    RolesDataCollection,
                    PremiumsDataCollection
                );
            }

            // Same gate for the ROPC premium function; the collection it returns is what the
            // LTCCO, TDB and OW calls then receive, so the five calls run in this fixed order.
            if (IntegerROPCTriggerKey == ValueN13)
            {
                PremiumsDataCollection = Function_CIIIllustrationCalcROPCPremium.Execute(
                    illusCtx,
                    IllustrationInputDataCollection,
                    SegmentsDataCollection,
                    RolesDataCollection,
                    PremiumsDataCollection
                );
            }

            // Runs the LTCCO premium function only for a trigger of 1; its yearly and monthly
            // arrays feed the total, both other-optional-benefit sums and both monthly base
            // remainders below.
            if (IntegerLTCCOTriggerKey == ValueN13)
            {
                PremiumsDataCollection = Function_CIIIllustrationCalcLTCCOPremium.Execute(
                    illusCtx,
                    IllustrationInputDataCollection,
                    SegmentsDataCollection,
                    RolesDataCollection,
                    PremiumsDataCollection
                );
            }

            // Runs the TDB premium function only for a trigger of 1; like LTCCO, its arrays enter
            // the totals, the other-optional-benefit sums and the monthly base subtractions.
            if (IntegerTDBTriggerKey == ValueN13)
            {
                PremiumsDataCollection = Function_CIIIllustrationCalcTDBPremium.Execute(
                    illusCtx,
                    IllustrationInputDataCollection,
                    SegmentsDataCollection,
                    RolesDataCollection,
                    PremiumsDataCollection
                );
            }

            // The OWB trigger gates Function_CIIIllustrationCalcOWPremium; the arrays read below
            // under OWBPremiumArrayKey and MonthlyOWBPremiumArrayKey are whatever the collection
            // holds once this call has or has not run.
            if (IntegerOWBTriggerKey == ValueN13)
            {
                PremiumsDataCollection = Function_CIIIllustrationCalcOWPremium.Execute(
                    illusCtx,
                    IllustrationInputDataCollection,
                    SegmentsDataCollection,
                    RolesDataCollection,
                    PremiumsDataCollection
                );
            }

            /* INITIALIZING ARRAY VARIABLES */

            BaseUnratedPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            // Each empty-list-plus-zero-repeat pair leaves an empty list; for the base arrays it
            // is immediately replaced by the list read from the collection, while
            // TotalPremiumArray stays empty until it is resized below.
            BaseUnratedPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(ValueD12), AsHelper.ToInt(0)));
            BaseRatedPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            BaseRatedPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(ValueD12), AsHelper.ToInt(0)));
            TotalPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            TotalPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(ValueD12), AsHelper.ToInt(0)));
            // The explicit cast from object throws InvalidCastException if the stored value is
            // some other type and yields null if the lookup returns null.
            BaseUnratedPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseUnratedPremiumArrayKey");
            BaseRatedPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseRatedPremiumArrayKey");
            ROPDRatedPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            ROPDRatedPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(0), AsHelper.ToInt(0)));
            ROPDRatedPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPDPremiumArrayKey");
            ROPCRatedPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            ROPCRatedPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(0), AsHelper.ToInt(0)));
            ROPCRatedPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPCPremiumArrayKey");
            LTCCORatedPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            LTCCORatedPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(0), AsHelper.ToInt(0)));
            LTCCORatedPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "LTCCOPremiumArrayKey");
            TDBRatedPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            TDBRatedPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(0), AsHelper.ToInt(0)));
            TDBRatedPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "TDBPremiumArrayKey");
            OWBRatedPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            OWBRatedPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(0), AsHelper.ToInt(0)));
            OWBRatedPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "OWBPremiumArrayKey");
            PolicyFeeArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            PolicyFeeArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(0), AsHelper.ToInt(0)));
            // The policy fee array is taken from the collection as stored; this method only adds
            // it into the total and never writes to it.
            PolicyFeeArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeArrayKey");
            // The total loop indexes all eight source arrays up to TotalPremiumArray.Count, so the
            // total is sized to the shortest of them, and entries past that length in longer
            // arrays are left out.
            AsHelper.Resize(ref TotalPremiumArray, AsHelper.GetMinLength(PolicyFeeArray, BaseUnratedPremiumArray, BaseRatedPremiumArray, ROPDRatedPremiumArray, ROPCRatedPremiumArray, LTCCORatedPremiumArray, TDBRatedPremiumArray, OWBRatedPremiumArray));
            for(int jj01 = 0; jj01 < TotalPremiumArray.Count; jj01++)
            {
            // Each entry is the sum of the policy fee, unrated base, rated base and the five
            // optional premiums at that index, rounded to two places. For example, 50 + 400 + 100
            // + 0 + 0 + 30 + 0 + 0 gives 580.00.
            TotalPremiumArray[jj01] = new Nullable<double>(AsHelper.Round(PolicyFeeArray[jj01].Value + BaseUnratedPremiumArray[jj01].Value + BaseRatedPremiumArray[jj01].Value + ROPDRatedPremiumArray[jj01].Value + ROPCRatedPremiumArray[jj01].Value + LTCCORatedPremiumArray[jj01].Value + TDBRatedPremiumArray[jj01].Value + OWBRatedPremiumArray[jj01].Value, 2));
            }
            // The total is set on the collection here, while the monthly step below works from
            // this local list rather than re-reading the stored one.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalPremiumArrayKey", TotalPremiumArray);
            // MonthlyTotalPremiumArray is still the empty list from its declaration, so this
            // resize gives it one slot per total entry.
            AsHelper.Resize(ref MonthlyTotalPremiumArray, AsHelper.GetMinLength(TotalPremiumArray));
            for(int jj02 = 0; jj02 < MonthlyTotalPremiumArray.Count; jj02++)
            {
            // The monthly total is the already rounded total times 0.09, rounded again to two
            // places; continuing the example, 580.00 × 0.09 gives 52.20.
            MonthlyTotalPremiumArray[jj02] = new Nullable<double>(AsHelper.Round(TotalPremiumArray[jj02].Value * ValueND01, 2));
            }
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey", MonthlyTotalPremiumArray);
            OtherOptionalBenefitsArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            OtherOptionalBenefitsArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(ValueD12), AsHelper.ToInt(0)));
            // Only the LTCCO, TDB and OWB arrays are summed here; ROPD, ROPC, the base premiums
            // and the policy fee stay out. The result is sized to the shortest of the three
            // arrays.
            AsHelper.Resize(ref OtherOptionalBenefitsArray, AsHelper.GetMinLength(LTCCORatedPremiumArray, TDBRatedPremiumArray, OWBRatedPremiumArray));
            for(int jj03 = 0; jj03 < OtherOptionalBenefitsArray.Count; jj03++)
            {
            // For example, LTCCO 30, TDB 0 and OWB 12 at one index give 42.00 there.
            OtherOptionalBenefitsArray[jj03] = new Nullable<double>(AsHelper.Round(LTCCORatedPremiumArray[jj03].Value + TDBRatedPremiumArray[jj03].Value + OWBRatedPremiumArray[jj03].Value, 2));
            }
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OtherOptionalBenefitsArrayKey", OtherOptionalBenefitsArray);
            MonthlyPolicyFeeArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            MonthlyPolicyFeeArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(ValueD12), AsHelper.ToInt(0)));
            // The six monthly fee and optional-premium arrays read next come from the collection
            // as stored; this method does not derive them from the yearly arrays or from the 0.09
            // factor.
            MonthlyPolicyFeeArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPolicyFeeArrayKey");
            MonthlyROPDPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            MonthlyROPDPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(ValueD12), AsHelper.ToInt(0)));
            MonthlyROPDPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyROPDPremiumArrayKey");
            MonthlyROPCPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            MonthlyROPCPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(ValueD12), AsHelper.ToInt(0)));
            MonthlyROPCPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyROPCPremiumArrayKey");
            MonthlyLTCCOPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            MonthlyLTCCOPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(ValueD12), AsHelper.ToInt(0)));
            MonthlyLTCCOPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyLTCCOPremiumArrayKey");
            MonthlyTDBPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            MonthlyTDBPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(ValueD12), AsHelper.ToInt(0)));
            MonthlyTDBPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTDBPremiumArrayKey");
            MonthlyOWBPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            MonthlyOWBPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(ValueD12), AsHelper.ToInt(0)));
            MonthlyOWBPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyOWBPremiumArrayKey");
            MonthlyBasePremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            MonthlyBasePremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(ValueD12), AsHelper.ToInt(0)));
            // The monthly base premium is found as a remainder, the monthly total minus the
            // monthly fee and the five monthly optional premiums, sized to the shortest of those
            // seven arrays.
            AsHelper.Resize(ref MonthlyBasePremiumArray, AsHelper.GetMinLength(MonthlyTotalPremiumArray, MonthlyPolicyFeeArray, MonthlyROPDPremiumArray, MonthlyROPCPremiumArray, MonthlyLTCCOPremiumArray, MonthlyTDBPremiumArray, MonthlyOWBPremiumArray));
            for(int jj04 = 0; jj04 < MonthlyBasePremiumArray.Count; jj04++)
            {
            // Because the monthly total comes from 0.09 × the total while the subtracted parts are
            // read as stored, any gap between them lands in this figure. For example, 52.20 − 4.50
            // − 0 − 0 − 2.70 − 0 − 0 gives 45.00.
            MonthlyBasePremiumArray[jj04] = new Nullable<double>(AsHelper.Round(MonthlyTotalPremiumArray[jj04].Value - MonthlyPolicyFeeArray[jj04].Value - MonthlyROPDPremiumArray[jj04].Value - MonthlyROPCPremiumArray[jj04].Value - MonthlyLTCCOPremiumArray[jj04].Value - MonthlyTDBPremiumArray[jj04].Value - MonthlyOWBPremiumArray[jj04].Value, 2));
            }
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyBasePremiumArrayKey", MonthlyBasePremiumArray);
            MonthlyOtherOptionalBenefitsArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            MonthlyOtherOptionalBenefitsArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(ValueD12), AsHelper.ToInt(0)));
            // Monthly counterpart of the other-optional-benefit sum: it adds the same three
            // monthly arrays and is sized to the shortest of them.
            AsHelper.Resize(ref MonthlyOtherOptionalBenefitsArray, AsHelper.GetMinLength(MonthlyLTCCOPremiumArray, MonthlyTDBPremiumArray, MonthlyOWBPremiumArray));
            for(int jj05 = 0; jj05 < MonthlyOtherOptionalBenefitsArray.Count; jj05++)
            {
            MonthlyOtherOptionalBenefitsArray[jj05] = new Nullable<double>(AsHelper.Round(MonthlyLTCCOPremiumArray[jj05].Value + MonthlyTDBPremiumArray[jj05].Value + MonthlyOWBPremiumArray[jj05].Value, 2));
            }
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyOtherOptionalBenefitsArrayKey", MonthlyOtherOptionalBenefitsArray);
            MonthlyBaseUnratedPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            MonthlyBaseUnratedPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(0), AsHelper.ToInt(0)));
            // The list read here only supplies the variable that is resized and then overwritten
            // at every index, so its earlier contents never enter the calculation.
            MonthlyBaseUnratedPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyBaseUnratedPremiumArrayKey");
            MonthlyBaseRatedPremiumArray  = new List<Nullable<double>>(AsHelper.ToInt(0));
            MonthlyBaseRatedPremiumArray.AddRange(System.Linq.Enumerable.Repeat(new Nullable<double>(0), AsHelper.ToInt(0)));
            // The monthly rated base is taken as stored and is the one extra term subtracted for
            // the unrated figure below.
            MonthlyBaseRatedPremiumArray = (List<Nullable<double>>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyBaseRatedPremiumArrayKey");
            // Sizing adds MonthlyBaseRatedPremiumArray as an eighth array to the seven used for
            // the monthly base, because the loop indexes it too.
            AsHelper.Resize(ref MonthlyBaseUnratedPremiumArray, AsHelper.GetMinLength(MonthlyTotalPremiumArray, MonthlyPolicyFeeArray, MonthlyROPDPremiumArray, MonthlyROPCPremiumArray, MonthlyLTCCOPremiumArray, MonthlyTDBPremiumArray, MonthlyOWBPremiumArray, MonthlyBaseRatedPremiumArray));
            for(int jj06 = 0; jj06 < MonthlyBaseUnratedPremiumArray.Count; jj06++)
            {
            // The monthly unrated base repeats the monthly base subtraction and also removes the
            // monthly rated base; continuing the example, 45.00 − 9.00 gives 36.00. It is rebuilt
            // from the parts rather than from MonthlyBasePremiumArray, so the two agree only up to
            // their separate rounding to two places.
            MonthlyBaseUnratedPremiumArray[jj06] = new Nullable<double>(AsHelper.Round(MonthlyTotalPremiumArray[jj06].Value - MonthlyPolicyFeeArray[jj06].Value - MonthlyROPDPremiumArray[jj06].Value - MonthlyROPCPremiumArray[jj06].Value - MonthlyLTCCOPremiumArray[jj06].Value - MonthlyTDBPremiumArray[jj06].Value - MonthlyOWBPremiumArray[jj06].Value - MonthlyBaseRatedPremiumArray[jj06].Value, 2));
            }
            // The derived list is set under the same key it was read from, so callers see the
            // remainder rather than the earlier stored value.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyBaseUnratedPremiumArrayKey", MonthlyBaseUnratedPremiumArray);
            // Returns the collection last handed back by a premium function, carrying every key
            // set above.
            return PremiumsDataCollection;
        }
    }
}
