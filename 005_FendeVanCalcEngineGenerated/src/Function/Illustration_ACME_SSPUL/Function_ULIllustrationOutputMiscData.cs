/*
 * Copies scenario values into the output collection: the lapse flag, a lapse year, the last
 * illustrated year and year-level fund value and service account interest rate arrays. Execute
 * reads LapseFlagKey, IllustrationYearKey and the two rate array keys from ScenarioDataCollection.
 * It derives the two year values from the flag and writes each result into OutputArraysCollection,
 * which it returns. Only the fund value rate array is adjusted for a lapse: its entries from the
 * last illustrated year onward are set to zero.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ServiceModel;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Extensions.Conventions;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationOutputMiscData
    {
        /// <summary>
        /// ScenarioDataCollection must hold both rate entries as List&lt;double?&gt;, or the casts
        /// below throw InvalidCastException; OutputArraysCollection receives five entries and is
        /// returned as the same instance.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string,object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string,object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string,object> OutputArraysCollection)
        {
            double BIGNUMBER = 0;
            int TRUE = 0;
            double ONE = 0;
            double ZERO = 0;
            int YES = 0;
            int NO = 0;
            double MINUSONE = 0;
            string CHECKED = String.Empty;
            string UNCHECKED = String.Empty;
            bool YESBOOLEAN = false;
            bool NOBOOLEAN = false;
            string STRING01 = String.Empty;
            string STRING00 = String.Empty;
            int INTEGERONE = 0;
            int INTEGERZERO = 0;
            string STRINGNA = String.Empty;
            double PI = 0;
            int INTTWO = 0;
            bool LapseFlagValue = false;
            int IllustrationYear = 0;
            int LapseYearValue = 0;
            int LastIllustratedYearValue = 0;
            System.Collections.Generic.List<double?> FundValueInterestRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
            FundValueInterestRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            int nMonthArray = 0;
            int counterEnd = 0;
            int counter = 0;
            int monthIndex = 0;
            System.Collections.Generic.List<double?> YearlyFundValueInterestRateArray = new System.Collections.Generic.List<double?>();
            System.Collections.Generic.List<double?> ServiceAccountInterestRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
            ServiceAccountInterestRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            System.Collections.Generic.List<double?> YearlyServiceAccountInterestRateArray = new System.Collections.Generic.List<double?>();
            BIGNUMBER = AsHelper.ToDouble(999999999999L);
            TRUE = AsHelper.ToInt(1);
            ONE = AsHelper.ToDouble(1);
            ZERO = AsHelper.ToDouble(0);
            YES = AsHelper.ToInt(0);
            NO = AsHelper.ToInt(-1);
            MINUSONE = AsHelper.ToDouble(-1d);
            CHECKED = Convert.ToString("CHECKED");
            UNCHECKED = Convert.ToString("UNCHECKED");
            YESBOOLEAN = AsHelper.ToBool(true);
            NOBOOLEAN = AsHelper.ToBool(false);
            STRING01 = Convert.ToString("01");
            STRING00 = Convert.ToString("00");
            INTEGERONE = AsHelper.ToInt(1);
            INTEGERZERO = AsHelper.ToInt(0);
            STRINGNA = Convert.ToString("NA");
            PI = AsHelper.ToDouble(3.141592);
            INTTWO = AsHelper.ToInt(2);
            // LAPSE
            LapseFlagValue = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "LapseFlagKey"));
            AsHelper.CollectionSetValue(OutputArraysCollection, "LapseFlagKey", LapseFlagValue);
            IllustrationYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            // 101 is the lapse year reported when the flag is false; with a lapse it is replaced
            // by the current illustration year.
            LapseYearValue = 101;
            if (LapseFlagValue == YESBOOLEAN)
            {
                LapseYearValue = IllustrationYear;
            }
            AsHelper.CollectionSetValue(OutputArraysCollection, "LapseYearKey", LapseYearValue);
            // OUTPUT AS THE LAST ILLUSTRATED YEAR... IN WHICH CASE, IT IS...
            LastIllustratedYearValue = IllustrationYear;
            // With a lapse, the last illustrated year is one less than the current year. A lapse
            // in year 12 gives LapseYearKey 12 and LastIllustratedYearKey 11, while no lapse in
            // year 12 gives 101 and 12.
            if (LapseFlagValue == YESBOOLEAN)
            {
                LastIllustratedYearValue = IllustrationYear - 1;
            }
            AsHelper.CollectionSetValue(OutputArraysCollection, "LastIllustratedYearKey", LastIllustratedYearValue);
            // YEARLY DATA
            FundValueInterestRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
            FundValueInterestRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            FundValueInterestRateArray = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey");
            // nMonthArray is the Count of the list that Stride returns for a step of 12, not the
            // Count of the source list.
            YearlyFundValueInterestRateArray = AsHelper.Stride(FundValueInterestRateArray, AsHelper.ToInt(12));
            nMonthArray = YearlyFundValueInterestRateArray.Count;
            if (LapseFlagValue == YESBOOLEAN)
            {
                // Zeroes the indices from LastIllustratedYearValue through nMonthArray - 1; e.g.
                // Count 100 and LastIllustratedYearValue 11 give counterEnd 89, which clears
                // indices 11 to 99. A last year at or beyond Count makes counterEnd zero or
                // negative, so the loop does nothing. A negative last year would index below 0 and
                // throw ArgumentOutOfRangeException.
                counterEnd = AsHelper.ToInt(nMonthArray - LastIllustratedYearValue);
                counter = YES;
                while(true) {
                    if (!(counter < counterEnd)) {
                        break;
                    }
                    monthIndex = counter;
                    YearlyFundValueInterestRateArray[AsHelper.ToInt(LastIllustratedYearValue + monthIndex)] = ZERO;
                    counter = counter + 1;
                }
            }
            AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFundValueInterestRateArrayKey", YearlyFundValueInterestRateArray);
            // NOTE THIS ASSIGNS EACH MONTH TO THE VALUE OF THAT YEAR'S INTEREST RATE
            ServiceAccountInterestRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
            ServiceAccountInterestRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // The service account rates go through Stride with the same step of 12 but get no
            // zeroing after a lapse.
            ServiceAccountInterestRateArray = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountInterestRateArrayKey");
            YearlyServiceAccountInterestRateArray = AsHelper.Stride(ServiceAccountInterestRateArray, AsHelper.ToInt(12));
            AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyServiceAccountInterestRateArrayKey", YearlyServiceAccountInterestRateArray);
            // NOTE THIS ASSIGNS EACH MONTH TO THE VALUE OF THAT YEAR'S INTEREST RATE
            return OutputArraysCollection;
        }
        /// <summary>
        /// Resolved once from the Ninject kernel at class initialization and shared by all calls.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    }
}
