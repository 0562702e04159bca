/*
 * Builds a cumulative survival factor array from a per-thousand mortality rate array and returns
 * it through the ref parameter. The first entry is 1. Each later entry equals the previous
 * survival factor times one minus the previous year's mortality rate divided by 1000. The string
 * return value is always "NA".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationCalcSurvivalRateArray
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// The caller's SurvivalRateArray reference is replaced with a new list of
        /// CalculationArraysLength entries, and a length of 0 yields an empty list.
        /// MortalityRateArray is read only at indices 0 through length minus 2.
        /// </summary>
        public static string Execute(IllustrationContext illusCtx, int CalculationArraysLength, List<double?> MortalityRateArray, ref List<double?> SurvivalRateArray)
        {
            double RealMaxNumber = AsHelper.ToDouble(999999999999);
            int NonZeroInteger = AsHelper.ToInt(1);
            double NonZeroNumber = AsHelper.ToDouble(1);
            double ZeroValue = AsHelper.ToDouble(0);
            int ZeroInteger = AsHelper.ToInt(0);
            int Minus1Integer = AsHelper.ToInt(-1);
            double Minus1Number = AsHelper.ToDouble(-1);
            string CHECKED = Convert.ToString("CHECKED");
            string UNCHECKED = Convert.ToString("UNCHECKED");
            bool TRUE = AsHelper.ToBool(true);
            bool FALSE = AsHelper.ToBool(false);
            string YesNo_Yes = Convert.ToString("01");
            string YesNo_No = Convert.ToString("00");
            int One = AsHelper.ToInt(1);
            int Zero = AsHelper.ToInt(0);
            string NA = Convert.ToString("NA");
            double Pi = AsHelper.ToDouble(3.141592);
            int Floating_TwoDecimals = AsHelper.ToInt(2);

            SurvivalRateArray = new List<double?>(AsHelper.ToInt(CalculationArraysLength));
            // Filling with zeros sizes the list so indexed assignment works; every slot is then
            // overwritten by the loop.
            SurvivalRateArray.AddRange(Enumerable.Repeat<double?>(ZeroValue, AsHelper.ToInt(CalculationArraysLength)));
            for (int IllCounter=ZeroInteger;IllCounter < CalculationArraysLength;IllCounter++)
            {
                int IllCounterInteger = IllCounter;
                if (IllCounterInteger == ZeroInteger)
                {
                    SurvivalRateArray[IllCounterInteger] = NonZeroNumber;
                }
                if (IllCounterInteger > ZeroInteger)
                {
                    double PriorYearSR = AsHelper.ToDouble(AsHelper.ItemAtIndex(SurvivalRateArray, IllCounterInteger - NonZeroInteger));
                    double PriorYearMortalityRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(MortalityRateArray, IllCounterInteger - NonZeroInteger));
                    // Mortality rates are per thousand. For example, a prior survival of 1.0 and a
                    // prior rate of 2.5 give 1.0 × (1 − 0.0025) = 0.9975. A following rate of 3
                    // then gives 0.9975 × 0.997 ≈ 0.99451.
                    double ThisYearSR = PriorYearSR * (NonZeroNumber - PriorYearMortalityRate / 1000);
                    SurvivalRateArray[IllCounterInteger] = ThisYearSR;
                }
            }
            // The result is carried entirely by the ref list; the return value is the constant
            // "NA" on every call.
            return NA;
        }
    }
}
