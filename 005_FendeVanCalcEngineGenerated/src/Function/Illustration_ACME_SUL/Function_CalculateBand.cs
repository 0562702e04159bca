/*
 * Maps an amount to a two-digit band label from "01" to "09". For each band it reads a minimum and
 * a maximum from a rules map, using keys built as "BandMinimumAmount_NN_FromMap" and
 * "BandMaximumAmount_NN_FromMap". Bands are tried in ascending order, and the label that is
 * current when the scan stops is returned. The result is therefore only meaningful when the map's
 * band ranges rise with the band number.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_CalculateBand
    {
        public static string Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, double Amount, Dictionary<string, object> SegmentBandsCalculationRulesMap)
        {
            double CONST_IE_MAX_DOUBLE_VALUE = default(double);
            int CONST_IE_STARTINDEX_VALUE = default(int);
            double CONST_IE_DECREMENT_UNIT_BY_ONE = default(double);
            double CONST_IE_DOUBLE_VALUE_ZERO = default(double);
            int CONST_IE_INTEGER_VALUE_ZERO = default(int);
            int CONST_IE_INTEGER_VALUE_MINUSONE = default(int);
            double CONST_IE_DOUBLE_VALUE_MINUSONE = default(double);
            string CONST_IE_STR_CONST_CHECKED = string.Empty;
            string CONST_IE_STR_CONST_UNCHECKED = string.Empty;
            bool CONST_IE_TRUE = default(bool);
            bool CONST_IE_FALSE = default(bool);
            string CONST_IE_STR_MORNING_BASED_CONTRACT = string.Empty;
            string CONST_IE_STR_EVENING_BASED_CONTRACT = string.Empty;
            int CONST_IE_YEARS_PER_MONTH_TRIGGER_ARRAY = default(int);
            int CONST_IE_MTHS_PER_MONTH_TRIGGER_ARRAY = default(int);
            string CONST_IE_STR_IRISH_VALUE_NOT_AVAILABLE = string.Empty;
            double CONST_IE_DASHBOARD_TEST_PI_VALUE = default(double);
            int CONST_IE_PRODUCTION_VERSION_INDICATOR = default(int);
            int LocalVar_intBandIndex = default(int);
            int LocalVar_intTmpNumBandsPlus = default(int);
            string LocalVar_strBandPlus = string.Empty;
            string LocalVar_strMinKey = string.Empty;
            double LocalVar_curTmpMinAmount = default(double);
            string LocalVar_strMaxKey = string.Empty;
            double LocalVar_curTmpMaxAmount = default(double);
            // Define Constants
            CONST_IE_MAX_DOUBLE_VALUE = asHelper.ToDouble(999999999999);
            CONST_IE_STARTINDEX_VALUE = asHelper.ToInt(1);
            CONST_IE_DECREMENT_UNIT_BY_ONE = asHelper.ToDouble(1);
            CONST_IE_DOUBLE_VALUE_ZERO = asHelper.ToDouble(0);
            CONST_IE_INTEGER_VALUE_ZERO = asHelper.ToInt(0);
            CONST_IE_INTEGER_VALUE_MINUSONE = asHelper.ToInt(-1);
            CONST_IE_DOUBLE_VALUE_MINUSONE = asHelper.ToDouble(-1d);
            CONST_IE_STR_CONST_CHECKED = Convert.ToString("CHECKED");
            CONST_IE_STR_CONST_UNCHECKED = Convert.ToString("UNCHECKED");
            CONST_IE_TRUE = asHelper.ToBool(true);
            CONST_IE_FALSE = asHelper.ToBool(false);
            CONST_IE_STR_MORNING_BASED_CONTRACT = Convert.ToString("01");
            CONST_IE_STR_EVENING_BASED_CONTRACT = Convert.ToString("00");
            CONST_IE_YEARS_PER_MONTH_TRIGGER_ARRAY = asHelper.ToInt(1);
            CONST_IE_MTHS_PER_MONTH_TRIGGER_ARRAY = asHelper.ToInt(0);
            CONST_IE_STR_IRISH_VALUE_NOT_AVAILABLE = Convert.ToString("NA");
            CONST_IE_DASHBOARD_TEST_PI_VALUE = asHelper.ToDouble(3.141592);
            CONST_IE_PRODUCTION_VERSION_INDICATOR = asHelper.ToInt(2);
            #region Implementation

            // Nine bands are tried, with i from 0 to 8 giving band numbers 1 to 9. If no band
            // matches, the loop ends holding the last label, "09", and that label is returned.
            for (var i = 0; i < 9; i++)
            {
                LocalVar_intBandIndex = i;
                LocalVar_intTmpNumBandsPlus = LocalVar_intBandIndex + 1;

                // Prefixing "0" gives the labels "01" to "09", which are used both in the map keys
                // and as the return value. A tenth band would produce "010", so this prefix only
                // fits single-digit band numbers.
                LocalVar_strBandPlus = "0" + asHelper.ToText(LocalVar_intTmpNumBandsPlus);

                LocalVar_strMinKey = "BandMinimumAmount_" + LocalVar_strBandPlus + "_FromMap";
                // Each band's minimum is looked up by its built key and converted to double before
                // it is compared with Amount.
                LocalVar_curTmpMinAmount = asHelper.ToDouble(asHelper.ItemAtIndex(SegmentBandsCalculationRulesMap, LocalVar_strMinKey));
                // An amount below this band's minimum stops the scan at once and returns this
                // band's label. So an amount below band 01's minimum, or one in a gap between
                // bands, is given the next higher band. Example: with max 01 = 999 and min 02 =
                // 1000, Amount 999.5 fails band 01's range and ends at band "02".
                if (Amount < LocalVar_curTmpMinAmount)
                {
                    if (CONST_IE_TRUE)
                    {
                        // Exit
                        break;
                    }
                    LocalVar_strBandPlus = CONST_IE_STR_IRISH_VALUE_NOT_AVAILABLE;
                }

                LocalVar_strMaxKey = "BandMaximumAmount_" + LocalVar_strBandPlus + "_FromMap";
                LocalVar_curTmpMaxAmount = asHelper.ToDouble(asHelper.ItemAtIndex(SegmentBandsCalculationRulesMap, LocalVar_strMaxKey));

                // The test reduces to min <= Amount <= max, with both ends inclusive, and a hit
                // stops the scan with this band's label. Example: with min 02 = 1000 and max 02 =
                // 4999, Amount 1500 stops at "02".
                if ((Amount >= LocalVar_curTmpMinAmount) && (((Amount <= LocalVar_curTmpMaxAmount) && CONST_IE_TRUE) != CONST_IE_FALSE))
                {
                    // Exit
                    break;
                }
            }
            return LocalVar_strBandPlus;
            #endregion Implementation
        }

        #region NinjectConfig
        /// <summary>
        /// One IAsHelper instance is resolved from the Ninject kernel when the class is initialized
        /// and is reused by every call to Execute.
        /// </summary>
        private static readonly IAsHelper asHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        #endregion
    }
}
