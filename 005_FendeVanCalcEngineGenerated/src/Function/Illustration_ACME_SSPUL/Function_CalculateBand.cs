/*
 * Picks the band for an amount from a map of per-band limits and returns a two-character band code
 * from "01" to "09". Bands are tried in order, and each one reads its minimum and maximum from map
 * keys built from its code. The scan stops at the first band whose minimum is above the amount, or
 * whose inclusive range holds it.
 */
using System;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    // ReSharper disable once InconsistentNaming
    public static class Function_CalculateBand
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// The loop runs at least once, so the result is never empty. If no band stops the scan,
        /// the code of the last band tried, "09", is returned.
        /// </summary>
        public static string Execute(IllustrationContext illusCtx, Double Amount, Dictionary<string, object> SegmentBandsCalculationRulesMap)
        {
            double sys_Double_MaxPositiveNumber = AsHelper.ToDouble(999999999999L);
            int sys_Int_MinOne = AsHelper.ToInt(1);
            double sys_Double_One = AsHelper.ToDouble(1.0);
            Double sys_Double_Zero = AsHelper.ToDouble(0.0);
            int sys_Int_Zero = AsHelper.ToInt(0);
            int sys_Int_NegativeOne = AsHelper.ToInt(-1);
            double sys_Double_NegOne = AsHelper.ToDouble(-1.0);
            string sys_Str_Checked = Convert.ToString("CHECKED");
            string sys_Str_Unchecked = Convert.ToString("UNCHECKED");
            bool sys_Bool_True = AsHelper.ToBool(true);
            bool sys_Bool_False = AsHelper.ToBool(false);
            string sys_Str_01 = Convert.ToString("01");
            string sys_Str_00 = Convert.ToString("00");
            int sys_Int_PlusOne = AsHelper.ToInt(1);
            int sys_Int_Zero2 = AsHelper.ToInt(0);
            string sys_Str_NA = Convert.ToString("NA");
            double sys_Double_Pi = AsHelper.ToDouble(3.141592);
            int sys_Int_Two = AsHelper.ToInt(2);
            string band1 = string.Empty;
            int Band1_num = default(int);
            int Band0_NUM = default(int);
            int Band1_NUM = default(int);
            double Band1_Min_C = default(double);
            string DynamicField0 = default(string);
            double Band1_NUM_C_Max = default(double);
            Band1_num = 0;
            while (Band1_num < 9)
            {
                #region Sequence
                Band0_NUM = Band1_num;
                Band1_NUM = Band0_NUM + 1;
                // Putting "0" before the 1-based band number gives two-character codes only for
                // numbers 1 to 9, which matches the loop's nine passes.
                band1 = "0" + AsHelper.ToText(Band1_NUM);
                DynamicField0 = "BandMinimumAmount_" + band1 + "_FromMap";
                Band1_Min_C = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentBandsCalculationRulesMap, DynamicField0));
                // An amount below this band's minimum returns this band's code at once, so an
                // amount below the first minimum gets "01".
                if (Amount < Band1_Min_C)
                {
                    if (sys_Bool_True)
                    {
                        break;
                    }
                    else
                    {
                        band1 = sys_Str_NA;
                    }
                }
                DynamicField0 = "BandMaximumAmount_" + band1 + "_FromMap";
                Band1_NUM_C_Max = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentBandsCalculationRulesMap, DynamicField0));
                // Both limits are inclusive. For example, with band 01 at 0 to 999 and band 02 at
                // 1000 to 4999, an amount of 2500 fails band 01's maximum, then lies in band 02's
                // range and returns "02".
                if (Amount >= Band1_Min_C && Amount <= Band1_NUM_C_Max && sys_Bool_True != false)
                {
                    break;
                }
                #endregion
                Band1_num++;
            }
            return band1;
        }
    }
}
