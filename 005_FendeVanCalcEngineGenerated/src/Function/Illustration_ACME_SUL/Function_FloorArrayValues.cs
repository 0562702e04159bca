/*
 * Floors every value of InputArray to a whole number and writes the results, position for
 * position, into a new list returned through the ref parameter OutputArray. Zero and positive
 * values keep their truncated value; only negative values with a fractional part are moved one
 * further down. The returned string is "NA" on every path, so callers read the result from
 * OutputArray.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_FloorArrayValues
    {
        public static string Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, List<double?> InputArray, ref List<double?> OutputArray)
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
            int TmpInputArrayLenght = default(int);
            int LocalVar_intPosition = default(int);
            double LocalVar_dblPosValue = default(double);
            double LocalVar_dblTmpValue = default(double);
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
            // InputArray is read directly, so it must not be null. An empty list gives an empty
            // OutputArray and no loop iterations.
            TmpInputArrayLenght = InputArray.Count;

            // OutputArray is replaced by a new list of zeros with the input's length. The caller's
            // previous list is left as it was, and every index written below already exists.
            OutputArray = new List<double?>(asHelper.ToInt(TmpInputArrayLenght));
            OutputArray.AddRange(Enumerable.Repeat((double?)CONST_IE_DOUBLE_VALUE_ZERO, asHelper.ToInt(TmpInputArrayLenght)));

            #region Implementation
            for (var iii = 0; iii < TmpInputArrayLenght; iii++)
            {
                LocalVar_intPosition = iii;
                LocalVar_dblPosValue = asHelper.ToDouble(asHelper.ItemAtIndex(InputArray, LocalVar_intPosition));
                // Truncating to 0 decimals already floors zero and positive values, so 2.7 gives
                // 2.
                LocalVar_dblTmpValue = asHelper.TruncateNumber(LocalVar_dblPosValue, 0);
                // Only negative inputs need the extra step, because cutting toward zero moves them
                // up rather than down.
                if (LocalVar_dblPosValue < CONST_IE_DOUBLE_VALUE_ZERO)
                {
                    // A whole negative number such as -4 truncates to itself and is kept. By
                    // contrast, -2.3 truncates to -2, which differs, so the value is redone from
                    // -2.3 - 1 = -3.3, giving -3.
                    if (LocalVar_dblTmpValue != LocalVar_dblPosValue)
                    {
                        LocalVar_dblTmpValue = asHelper.TruncateNumber(LocalVar_dblPosValue - CONST_IE_DECREMENT_UNIT_BY_ONE, 0);
                    }
                }

                // Results keep their input positions, so OutputArray[i] always corresponds to
                // InputArray[i].
                OutputArray[LocalVar_intPosition] = LocalVar_dblTmpValue;
            }
            return CONST_IE_STR_IRISH_VALUE_NOT_AVAILABLE;
        #endregion Implementation
        }

        #region NinjectConfig
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is initialized and shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper asHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        #endregion
    }
}
