/*
 * Applies the cash dividend option for one illustration year. The year's total dividend is
 * recorded as cash, and the full paid-up additions amount is recorded as their death benefit. A
 * cash value for those additions is derived from a per-thousand factor taken for the following
 * year. Results go into per-year arrays in DividendsDataCollection at YearIndex, so those arrays,
 * TotalDividendAmountArrayKey and TotalPUAKey must be filled before the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public static class Function_WLIllustrationCalcDividendsCashOption
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Returns DividendsDataCollection after updating it. YearIndex is zero-based and must fall
        /// inside the arrays read from the collection, since the List indexer writes throw
        /// ArgumentOutOfRangeException otherwise.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int YearIndex, Dictionary<String, Object> DividendsInputDataCollection, Dictionary<String, Object> DividendsDataCollection, Dictionary<String, Object> PremiumsDataCollection)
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

            // Required Input
            int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));

            // Local Variable Declarations
            List<Nullable<double>> TotalDividendAmountArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            TotalDividendAmountArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            TotalDividendAmountArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsDataCollection, "TotalDividendAmountArrayKey");

            double TotalDividendAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalDividendAmountArray, YearIndex));

            // Under this option the whole of the year's dividend is taken as cash, unchanged.
            double CALCULATEDCASHAMOUNT = TotalDividendAmount;

            double TotalPUA = AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendsDataCollection, "TotalPUAKey"));

            // Assignment

            List<Nullable<double>> ReplacedPUANSPRateArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            ReplacedPUANSPRateArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            ReplacedPUANSPRateArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "RatedPUA_NSPRateArrayKey");  // This works for the NSP Factor Input

            // This factor is read at YearIndex + 1, one position ahead of every other array used
            // here.
            double ReplacedPUANSPRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ReplacedPUANSPRateArray, YearIndex + 1)); // Finds the NSP factor for the given year + 1

            // The factor is per thousand and capped at 1. Example: 850 gives 0.85, so a TotalPUA
            // of 10000 yields a CashPUA of 8500; 1200 would give 1.2, which is capped to 1, so
            // CashPUA would equal TotalPUA.
            double PUAGrowthRate = AsHelper.MinOf(DoubleOne, 0.001 * ReplacedPUANSPRate);

            // Rounded with 0 decimal places, so the cash value is kept in whole units.
            double CashPUA = AsHelper.Round(TotalPUA * PUAGrowthRate, 0);

            List<Nullable<double>> CashArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            CashArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            CashArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsDataCollection, "CashArrayKey");
            CashArray[YearIndex] = (Nullable<double>)CALCULATEDCASHAMOUNT;

            List<Nullable<double>> PUADeathBenefitArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            PUADeathBenefitArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            PUADeathBenefitArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsDataCollection, "PUADeathBenefitArrayKey");
            PUADeathBenefitArray[YearIndex] = (Nullable<double>)TotalPUA;

            List<Nullable<double>> PUA_CSVArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            PUA_CSVArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            PUA_CSVArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsDataCollection, "PUA_CSVArrayKey");
            PUA_CSVArray[YearIndex] = (Nullable<double>)CashPUA;

            int NY1 = YearIndex + 1;
            // BOY_PUA_CSVArrayKey is written only while YearIndex + 1 < YearsToIllustrate - 1.
            // With 10 years that means YearIndex 0 to 7, so the last two years keep whatever the
            // array already held. The value goes into slot YearIndex, not YearIndex + 1.
            if (NY1 < YearsToIllustrate - 1)
            {
                List<Nullable<double>> BOY_PUA_CSVArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
                BOY_PUA_CSVArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsDataCollection, "BOY_PUA_CSVArrayKey");
                BOY_PUA_CSVArray[YearIndex] = (Nullable<double>)CashPUA;
                AsHelper.CollectionSetValue(DividendsDataCollection, "BOY_PUA_CSVArrayKey", BOY_PUA_CSVArray);
            }

            AsHelper.CollectionSetValue(DividendsDataCollection, "CashArrayKey", CashArray);

            AsHelper.CollectionSetValue(DividendsDataCollection, "PUADeathBenefitArrayKey", PUADeathBenefitArray);

            AsHelper.CollectionSetValue(DividendsDataCollection, "PUA_CSVArrayKey", PUA_CSVArray);

            // TotalPUA is stored back unchanged, and PUACashValueKey receives this year's CashPUA
            // as a single value.
            AsHelper.CollectionSetValue(DividendsDataCollection, "TotalPUAKey", TotalPUA);

            AsHelper.CollectionSetValue(DividendsDataCollection, "PUACashValueKey", CashPUA);

            return DividendsDataCollection;
        }
    }
}
