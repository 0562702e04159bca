/*
 * Builds a per-year flag list for the illustration and hands it back through the ref parameter.
 * Each policy year inside the COI duration gets 1 and every later year gets 0. The returned int is
 * 1 if at least one year was flagged and 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationGetCOITriggerArray
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static int Execute(IllustrationContext illusCtx,int YearsToIllustrate,int COIDuration,ref List<int?> COITriggerArray)
        {
            // These are shared named constants. Only INDEX_START_WITH_ONE and RETURN_VALUE_ZERO
            // feed the result.
            double INFINITY=0.0;
            int INDEX_START_WITH_ONE=0;
            double INDEX_VALUE_ONE=0.0;
            double INDEX_VALUE_ZERO=0.0;
            int RETURN_VALUE_ZERO=0;
            int RETURN_VALUE_MINUS_ONE=0;
            double DOUBLE_RETURN_VALUE_MINUS_ONE=0.0;
            string GLOBAL_FLAG_CONDITIONAL_VALUE_CHECKED=string.Empty;
            string GLOBAL_FLAG_CONDITIONAL_VALUE_UNCHECKED=string.Empty;
            bool GLOBAL_FLAG_CONDITIONAL_VALUE_TRUE=false;
            bool GLOBAL_FLAG_CONDITIONAL_VALUE_FALSE=false;
            string GLOBAL_SEGMENT_ROLL_ACTIVE=string.Empty;
            string GLOBAL_SEGMENT_ROLL_INACTIVE=string.Empty;
            int COMPARISON_VALUE_INT_ONE=0;
            int COMPARISON_VALUE_INT_ZERO=0;
            string COMPARISON_VALUE_STRING_NA=string.Empty;
            double COMPARISON_VALUE_DOUBLE_PI=0.0;
            int ARRAY_SIZE_OF_PRODUCT_RULES=0;
            int INCREMENT_INT_ZERO=0;
            INFINITY = AsHelper.ToDouble(999999999999);
            INDEX_START_WITH_ONE = AsHelper.ToInt(1);
            INDEX_VALUE_ONE = AsHelper.ToDouble(1);
            INDEX_VALUE_ZERO = AsHelper.ToDouble(0);
            RETURN_VALUE_ZERO = AsHelper.ToInt(0);
            RETURN_VALUE_MINUS_ONE = AsHelper.ToInt(-1);
            DOUBLE_RETURN_VALUE_MINUS_ONE = AsHelper.ToDouble(-1.0);
            GLOBAL_FLAG_CONDITIONAL_VALUE_CHECKED = Convert.ToString("CHECKED");
            GLOBAL_FLAG_CONDITIONAL_VALUE_UNCHECKED = Convert.ToString("UNCHECKED");
            GLOBAL_FLAG_CONDITIONAL_VALUE_TRUE = AsHelper.ToBool(true);
            GLOBAL_FLAG_CONDITIONAL_VALUE_FALSE = AsHelper.ToBool(false);
            GLOBAL_SEGMENT_ROLL_ACTIVE = Convert.ToString("01");
            GLOBAL_SEGMENT_ROLL_INACTIVE = Convert.ToString("00");
            COMPARISON_VALUE_INT_ONE = AsHelper.ToInt(1);
            COMPARISON_VALUE_INT_ZERO = AsHelper.ToInt(0);
            COMPARISON_VALUE_STRING_NA = Convert.ToString("NA");
            COMPARISON_VALUE_DOUBLE_PI = AsHelper.ToDouble(3.141592);
            ARRAY_SIZE_OF_PRODUCT_RULES = AsHelper.ToInt(2);
            // The return value starts at 0, so it stays 0 when no year is flagged.
            INCREMENT_INT_ZERO = RETURN_VALUE_ZERO;
            // The ref parameter is pointed at a new list. Whatever list the caller passed in is
            // left untouched, and the caller's variable refers to the new list after the call.
            COITriggerArray=new List<int?>(AsHelper.ToInt(YearsToIllustrate));
            // One zero is pre-filled for each illustrated year, so the loop can assign by index
            // without going out of range.
            COITriggerArray.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(YearsToIllustrate)));
            for (var PolicyCounter=0;PolicyCounter<YearsToIllustrate; PolicyCounter++)
            {
                int PolicyIndex=PolicyCounter;
                // Index i is flagged when i < COIDuration. With YearsToIllustrate 5 and
                // COIDuration 3 the list becomes [1, 1, 1, 0, 0] and 1 is returned. A COIDuration
                // of 0 or less flags nothing, and one at or above YearsToIllustrate flags every
                // year.
                if(PolicyIndex<COIDuration)
                {
                    INCREMENT_INT_ZERO = INDEX_START_WITH_ONE;
                    COITriggerArray[PolicyIndex] = INCREMENT_INT_ZERO;
                }
            }

            // Returns 1 once any flag was set. When YearsToIllustrate is 0 the list is empty and 0
            // is returned.
            return INCREMENT_INT_ZERO;
        }
     }
}
