/*
 * Builds a list of 0/1 flags of length TriggerArrayLenght and hands it back through the ref
 * parameter TriggerArray. A 1 marks each slot, a year or a month counted from
 * IllustrationStartDate, at which a trigger between TriggerStartDate and TriggerEndDate falls.
 * TriggerArrayMode "01" makes each slot a year and "12" makes it a month, while TriggerMode sets
 * how far apart the marks are. Each branch only works out a first index, a trigger count and a
 * step, and one shared loop then writes the marks. The returned string is always "NA", so the
 * result lives in TriggerArray alone.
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
    public static class Function_CreateTriggerArray
    {
        public static string Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, DateTime? TriggerStartDate, DateTime? TriggerEndDate, DateTime? IllustrationStartDate, string TriggerMode, int TriggerArrayLenght, string TriggerArrayMode, ref List<int?> TriggerArray)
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
            string CONST_IE_STR_CONTRACT_STATUS_ACTIVE_01 = string.Empty;
            string CONST_IE_STR_CONTRACT_STATUS_INFORCE_02 = string.Empty;
            string CONST_IE_STR_ASSESSMENT_POINT_01 = string.Empty;
            string CONST_IE_STR_ASSESSMENT_POINT_02 = string.Empty;
            string CONST_IE_STR_SOLVE_IN_MONTH_01 = string.Empty;
            string CONST_IE_STR_SOLVE_IN_MONTH_03 = string.Empty;
            string CONST_TYPE_YEAR_STR_01 = string.Empty;
            string CONST_TYPE_MONTH_STR_12 = string.Empty;
            string CONST_CONST_T10_STR_T10 = string.Empty;
            string CONST_CONST_T10_RPB_STR_T10RPB = string.Empty;
            string CONST_CONST_T15_STR_T15 = string.Empty;
            string CONST_CONST_T20_STR_T20 = string.Empty;
            string CONST_CONST_T30_STR_T30 = string.Empty;
            string CONST_IE_STR_CONTRACT_STATUS_ACTIVE_01a = string.Empty;
            string CONST_IE_STR_CONTRACT_STATUS_INFORCE_02a = string.Empty;
            string CONST_IE_STR_CONTRACT_STATUS_PAIDUP_03 = string.Empty;
            string CONST_IE_STR_CONTRACT_STATUS_ACTIVE_01b = string.Empty;
            string CONST_IE_STR_MONEY_TYPE_MAIN_03 = string.Empty;
            string CONST_IE_STR_CONTRACT_STATUS_LAPSED_02 = string.Empty;
            string CONST_IE_STR_CONTRACT_STATUS_DEATH_04 = string.Empty;
            string CONST_37_STR_37 = string.Empty;
            string CONST_01_STR_01 = string.Empty;
            string CONST_35_STR_35 = string.Empty;
            string CONST_IE_CONST_20_STR_20 = string.Empty;
            string CONST_IE_STR_USER_DEFINED_ELAPSED_07 = string.Empty;
            string CONST_00_STR_00 = string.Empty;
            string CONST_01_INTERNAL_STR_01 = string.Empty;
            string CONST_02_INTERNAL_STR_02 = string.Empty;
            string CONST_01_INTERNAL_STR_01a = string.Empty;
            string CONST_02_INTERNAL_STR_02a = string.Empty;
            string CONST_00_STR_00a = string.Empty;
            string CONST_IE_STR_EVENT_PARAM_STRING_VALUE_ONE_CONTRACT_STATUS_TO_11 = string.Empty;
            string CONST_IE_STR_EVENT_PARAM_STRING_VALUE_ONE_CONTRACT_STATUS_TO_10 = string.Empty;
            string CONST_79_PHASE_PARAM_STR_79 = string.Empty;
            string CONST_IE_STR_CONTRACT_PHASE_PENDING_01 = string.Empty;
            string CONST_04_PHASE_PARAM_STR_04 = string.Empty;
            string CONST_71_PHASE_PARAM_STR_71 = string.Empty;
            string CONST_34_PHASE_PARAM_STR_34 = string.Empty;
            string CONST_01_MONEY_TYPE_INPUT_STR_01 = string.Empty;
            string CONST_02_MONEY_TYPE_INPUT_STR_02 = string.Empty;
            string CONST_03_MONEY_TYPE_STR_03 = string.Empty;
            string CONST_04_MONEY_TYPE_STR_04 = string.Empty;
            string CONST_01_POST_SEQ_STR_01 = string.Empty;
            string CONST_02_POST_SEQ_STR_02 = string.Empty;
            string CONST_34_POST_SEQ_STR_34 = string.Empty;
            string CONST_CONST_300_STR_300 = string.Empty;
            string CONST_341_POST_SEQ_STR_341 = string.Empty;
            string CONST_301_POST_SEQ_STR_301 = string.Empty;
            string CONST_340_POST_SEQ_STR_340 = string.Empty;
            string CONST_701_POST_SEQ_STR_701 = string.Empty;
            string CONST_700_POST_SEQ_STR_700 = string.Empty;
            string CONST_3401_POST_SEQ_STR_3401 = string.Empty;
            string CONST_3402_POST_SEQ_STR_3402 = string.Empty;
            string CONST_3403_POST_SEQ_STR_3403 = string.Empty;
            string CONST_CONST_131_STR_131 = string.Empty;
            string CONST_CONST_137_STR_137 = string.Empty;
            string CONST_CONST_520_STR_520 = string.Empty;
            string CONST_CONST_530_STR_530 = string.Empty;
            string CONST_IE_CONST_700_STR_700 = string.Empty;
            string CONST_IE_CONST_701_STR_701 = string.Empty;
            string CONST_01_POST_SEQ_STR_01a = string.Empty;
            string CONST_02_POST_SEQ_STR_02a = string.Empty;
            string CONST_01_POST_SEQ_STR_01b = string.Empty;
            string CONST_02_POST_SEQ_STR_02b = string.Empty;
            string CONST_03_POST_SEQ_STR_03 = string.Empty;
            string CONST_01_STR_01a = string.Empty;
            string CONST_02_STR_02 = string.Empty;
            string CONST_01_STR_01b = string.Empty;
            string CONST_02_STR_02a = string.Empty;
            string CONST_03_STR_03 = string.Empty;
            string CONST_04_STR_04 = string.Empty;
            string CONST_05_STR_05 = string.Empty;
            string Const_TriggerNegativeFundBalPCM = string.Empty;
            string CONST_TriggerNegativeFundBalShort_STR_02 = string.Empty;
            string CONST_03_STR_03a = string.Empty;
            string CONST_04_STR_04a = string.Empty;
            string Const_TriggerNegativeBacktrackingShortfall = string.Empty;
            string Const_TriggerNegativeFundBalShortfall = string.Empty;
            string Const_TriggerNegativeFundBalDDC = string.Empty;
            string Const_TriggerNegativeFundBalNSR = string.Empty;
            string Const_TriggerInforce = string.Empty;
            string Const_TriggerCTT = string.Empty;
            string Const_TriggerCTTRPB = string.Empty;
            string CONST_80_STR_80 = string.Empty;
            string CONST_PARAM_DAYCOUNT_STR_01 = string.Empty;
            string CONST_PARAM_DAYCOUNT_STR_02 = string.Empty;
            int CONST_INT_VALUE_3 = default(int);
            int CONST_INT_VALUE_1 = default(int);
            int CONST_INT_VALUE_2 = default(int);
            // Year offset of the trigger start from the illustration start; it is the first slot
            // in yearly mode.
            int Local_Var_intYearEffective = default(int);
            int Local_Var_intYearAnniversary = default(int);
            int Local_Var_intYearsDiff = default(int);
            // Number of marks to attempt. It stays 0 unless a branch below recognises both
            // TriggerArrayMode and TriggerMode; otherwise the array is returned all zeros.
            int Local_Var_intNumTriggers = default(int);
            // Slots to move forward between marks: 1 when each trigger takes the next slot, or 12
            // times the years per trigger in monthly mode.
            int Local_Var_intIncrementsPerTrigger = default(int);
            // Month span between trigger start and end, used only for a monthly TriggerMode in
            // yearly slots.
            int Local_Var_intMonthsDiff = default(int);
            // Slot of the next mark. It starts at the trigger start's offset in the slot unit of
            // the chosen mode and grows by the step after every trigger.
            int Local_Var_intTriggerArrayIndex = default(int);
            int Local_Var_intMonthStart = default(int);
            // Month offset of the trigger start from the illustration start; it is the first slot
            // in monthly mode.
            int Local_Var_intMonthEffective = default(int);
            // Month offset of the trigger end. With a monthly TriggerMode it bounds the trigger
            // count together with the start offset.
            int Local_Var_intMonthAnniversary = default(int);
            // Years between marks in monthly slots for a non-monthly TriggerMode. It stays 0 for
            // an unrecognised code, which yields no triggers.
            int Local_Var_intYearsPerTrigger = default(int);
            int Local_Var_intCounter = default(int);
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
            CONST_IE_STR_CONTRACT_STATUS_ACTIVE_01 = Convert.ToString("01");
            CONST_IE_STR_CONTRACT_STATUS_INFORCE_02 = Convert.ToString("02");
            CONST_IE_STR_ASSESSMENT_POINT_01 = Convert.ToString("01");
            CONST_IE_STR_ASSESSMENT_POINT_02 = Convert.ToString("02");
            CONST_IE_STR_SOLVE_IN_MONTH_01 = Convert.ToString("01");
            CONST_IE_STR_SOLVE_IN_MONTH_03 = Convert.ToString("03");
            // TriggerArrayMode and TriggerMode are both compared against "01" for yearly and "12"
            // for monthly.
            CONST_TYPE_YEAR_STR_01 = Convert.ToString("01");
            CONST_TYPE_MONTH_STR_12 = Convert.ToString("12");
            // T10, T10RPB, T15, T20 and T30 are TriggerMode codes that only the monthly-slot
            // branch recognises. They space marks 10, 10, 15, 20 and 30 years apart; in yearly
            // slots they produce no marks.
            CONST_CONST_T10_STR_T10 = Convert.ToString("T10");
            CONST_CONST_T10_RPB_STR_T10RPB = Convert.ToString("T10RPB");
            CONST_CONST_T15_STR_T15 = Convert.ToString("T15");
            CONST_CONST_T20_STR_T20 = Convert.ToString("T20");
            CONST_CONST_T30_STR_T30 = Convert.ToString("T30");
            CONST_IE_STR_CONTRACT_STATUS_ACTIVE_01a = Convert.ToString("01");
            CONST_IE_STR_CONTRACT_STATUS_INFORCE_02a = Convert.ToString("02");
            CONST_IE_STR_CONTRACT_STATUS_PAIDUP_03 = Convert.ToString("03");
            CONST_IE_STR_CONTRACT_STATUS_ACTIVE_01b = Convert.ToString("01");
            CONST_IE_STR_MONEY_TYPE_MAIN_03 = Convert.ToString("03");
            CONST_IE_STR_CONTRACT_STATUS_LAPSED_02 = Convert.ToString("02");
            CONST_IE_STR_CONTRACT_STATUS_DEATH_04 = Convert.ToString("04");
            CONST_37_STR_37 = Convert.ToString("37");
            CONST_01_STR_01 = Convert.ToString("01");
            CONST_35_STR_35 = Convert.ToString("35");
            CONST_IE_CONST_20_STR_20 = Convert.ToString("20");
            CONST_IE_STR_USER_DEFINED_ELAPSED_07 = Convert.ToString("07");
            CONST_00_STR_00 = Convert.ToString("00");
            CONST_01_INTERNAL_STR_01 = Convert.ToString("01");
            CONST_02_INTERNAL_STR_02 = Convert.ToString("02");
            CONST_01_INTERNAL_STR_01a = Convert.ToString("01");
            CONST_02_INTERNAL_STR_02a = Convert.ToString("02");
            CONST_00_STR_00a = Convert.ToString("00");
            CONST_IE_STR_EVENT_PARAM_STRING_VALUE_ONE_CONTRACT_STATUS_TO_11 = Convert.ToString("11");
            CONST_IE_STR_EVENT_PARAM_STRING_VALUE_ONE_CONTRACT_STATUS_TO_10 = Convert.ToString("10");
            CONST_79_PHASE_PARAM_STR_79 = Convert.ToString("79");
            CONST_IE_STR_CONTRACT_PHASE_PENDING_01 = Convert.ToString("01");
            CONST_04_PHASE_PARAM_STR_04 = Convert.ToString("04");
            CONST_71_PHASE_PARAM_STR_71 = Convert.ToString("71");
            CONST_34_PHASE_PARAM_STR_34 = Convert.ToString("34");
            CONST_01_MONEY_TYPE_INPUT_STR_01 = Convert.ToString("01");
            CONST_02_MONEY_TYPE_INPUT_STR_02 = Convert.ToString("02");
            CONST_03_MONEY_TYPE_STR_03 = Convert.ToString("03");
            CONST_04_MONEY_TYPE_STR_04 = Convert.ToString("04");
            CONST_01_POST_SEQ_STR_01 = Convert.ToString("01");
            CONST_02_POST_SEQ_STR_02 = Convert.ToString("02");
            CONST_34_POST_SEQ_STR_34 = Convert.ToString("34");
            CONST_CONST_300_STR_300 = Convert.ToString("300");
            CONST_341_POST_SEQ_STR_341 = Convert.ToString("341");
            CONST_301_POST_SEQ_STR_301 = Convert.ToString("301");
            CONST_340_POST_SEQ_STR_340 = Convert.ToString("340");
            CONST_701_POST_SEQ_STR_701 = Convert.ToString("701");
            CONST_700_POST_SEQ_STR_700 = Convert.ToString("700");
            CONST_3401_POST_SEQ_STR_3401 = Convert.ToString("3401");
            CONST_3402_POST_SEQ_STR_3402 = Convert.ToString("3402");
            CONST_3403_POST_SEQ_STR_3403 = Convert.ToString("3403");
            CONST_CONST_131_STR_131 = Convert.ToString("131");
            CONST_CONST_137_STR_137 = Convert.ToString("137");
            CONST_CONST_520_STR_520 = Convert.ToString("520");
            CONST_CONST_530_STR_530 = Convert.ToString("530");
            CONST_IE_CONST_700_STR_700 = Convert.ToString("700");
            CONST_IE_CONST_701_STR_701 = Convert.ToString("701");
            CONST_01_POST_SEQ_STR_01a = Convert.ToString("01");
            CONST_02_POST_SEQ_STR_02a = Convert.ToString("02");
            CONST_01_POST_SEQ_STR_01b = Convert.ToString("01");
            CONST_02_POST_SEQ_STR_02b = Convert.ToString("02");
            CONST_03_POST_SEQ_STR_03 = Convert.ToString("03");
            CONST_01_STR_01a = Convert.ToString("01");
            CONST_02_STR_02 = Convert.ToString("02");
            CONST_01_STR_01b = Convert.ToString("01");
            CONST_02_STR_02a = Convert.ToString("02");
            CONST_03_STR_03 = Convert.ToString("03");
            CONST_04_STR_04 = Convert.ToString("04");
            CONST_05_STR_05 = Convert.ToString("05");
            Const_TriggerNegativeFundBalPCM = Convert.ToString("01");
            CONST_TriggerNegativeFundBalShort_STR_02 = Convert.ToString("02");
            CONST_03_STR_03a = Convert.ToString("03");
            CONST_04_STR_04a = Convert.ToString("04");
            Const_TriggerNegativeBacktrackingShortfall = Convert.ToString("22");
            Const_TriggerNegativeFundBalShortfall = Convert.ToString("34");
            Const_TriggerNegativeFundBalDDC = Convert.ToString("75");
            Const_TriggerNegativeFundBalNSR = Convert.ToString("76");
            Const_TriggerInforce = Convert.ToString("77");
            Const_TriggerCTT = Convert.ToString("78");
            Const_TriggerCTTRPB = Convert.ToString("08");
            CONST_80_STR_80 = Convert.ToString("80");
            CONST_PARAM_DAYCOUNT_STR_01 = Convert.ToString("01");
            CONST_PARAM_DAYCOUNT_STR_02 = Convert.ToString("02");
            CONST_INT_VALUE_3 = asHelper.ToInt(3);
            CONST_INT_VALUE_1 = asHelper.ToInt(1);
            CONST_INT_VALUE_2 = asHelper.ToInt(2);
            #region Implementation
            // Initialize the array with zero

            TriggerArray = new List<int?>(asHelper.ToInt(TriggerArrayLenght));
            // Every slot starts at 0, so a slot without a trigger reads as 0. The list is newly
            // created, so the list the caller passed in is replaced rather than modified.
            TriggerArray.AddRange(Enumerable.Repeat((int?)CONST_IE_INTEGER_VALUE_ZERO, asHelper.ToInt(TriggerArrayLenght)));


            // Create Yearly Trigger Array

            if (TriggerArrayMode == CONST_TYPE_YEAR_STR_01)
            {
                // Years from Illustration Start to Trigger Start
                Local_Var_intYearEffective = asHelper.DurationOf(IllustrationStartDate, TriggerStartDate);

                // Years From Trigger End to Illustration Start
                Local_Var_intYearAnniversary = asHelper.DurationOf(TriggerEndDate, IllustrationStartDate);

                // Years Per Trigger
                if (TriggerMode == CONST_TYPE_YEAR_STR_01) // Create a Yearly Trigger Array
                {
                    // One mark per year with both ends included, so a difference of 4 years gives
                    // 5 triggers in consecutive slots.
                    Local_Var_intYearsDiff = asHelper.YearsDiffOf(TriggerStartDate, TriggerEndDate);
                    Local_Var_intNumTriggers = Local_Var_intYearsDiff + 1;
                    // Slots are years here, so each yearly trigger takes the next slot.
                    Local_Var_intIncrementsPerTrigger = 1;
                }
                // This is a separate if rather than an else. TriggerMode cannot equal both "01"
                // and "12", so at most one of the two blocks sets the count.
                if (TriggerMode == CONST_TYPE_MONTH_STR_12) // Create a Monthly Trigger Array
                {
                    // A monthly TriggerMode in yearly slots converts the month span into a count
                    // of years. Example: a difference of 23 months plus 1 gives 24, and 24 / 12
                    // gives 2 triggers. How a span that is not a multiple of 12 is rounded depends
                    // on asHelper.ToInteger.
                    Local_Var_intMonthsDiff = asHelper.MonthsDiffOf(TriggerStartDate, TriggerEndDate);
                    Local_Var_intNumTriggers = asHelper.ToInteger(asHelper.ToDecimal(Local_Var_intMonthsDiff + 1) / 12d);
                    // The step stays 1 because slots are years, so the month span only decides how
                    // many consecutive years are marked.
                    Local_Var_intIncrementsPerTrigger = 1;
                }

                // Marks start at the year offset of the trigger start. If this offset is negative,
                // marks before slot 0 are skipped by the bounds check in the loop, while later
                // marks keep their positions.
                Local_Var_intTriggerArrayIndex = Local_Var_intYearEffective;
            }

            // Create Monthly Trigger Array
            if (TriggerArrayMode == CONST_TYPE_MONTH_STR_12)
            {

                // Month of Illustration Start
                Local_Var_intMonthStart = asHelper.MonthOf(IllustrationStartDate);

                // Months from Illustration Start to Trigger Start
                Local_Var_intMonthEffective = asHelper.MonthsDiffOf(IllustrationStartDate, TriggerStartDate);

                // Months from Illustration Start to Trigger End
                Local_Var_intMonthAnniversary = asHelper.MonthsDiffOf(IllustrationStartDate, TriggerEndDate);

                // Create a Monthly Trigger Array
                if (TriggerMode == CONST_TYPE_MONTH_STR_12)
                {
                    // One mark per month from the trigger start month to the trigger end month
                    // inclusive. Example: offsets 3 and 14 give 14 - 3 + 1 = 12 triggers at slots
                    // 3 to 14.
                    Local_Var_intNumTriggers = Local_Var_intMonthAnniversary - Local_Var_intMonthEffective + 1;
                    // Monthly slots with monthly triggers, so the marks fall on consecutive slots.
                    Local_Var_intIncrementsPerTrigger = 1;
                }

                // Create a Yearly Trigger Array
                if (TriggerMode != CONST_TYPE_MONTH_STR_12)
                {
                    // Any other TriggerMode leaves Local_Var_intYearsPerTrigger at 0, and then
                    // no month is marked.
                    if (TriggerMode == CONST_TYPE_YEAR_STR_01) // ...Every 1 year
                    {
                        // TriggerMode "01" in monthly slots marks one month per year. Example: a
                        // 2-year difference gives 3 marks, 12 slots apart, starting at the trigger
                        // start's month offset.
                        Local_Var_intYearsPerTrigger = 1;
                    }

                    // T10 and T10RPB share the same 10-year spacing.
                    if (TriggerMode == CONST_CONST_T10_STR_T10 || 
                        TriggerMode == CONST_CONST_T10_RPB_STR_T10RPB) // ...Every 10 years
                    {
                        Local_Var_intYearsPerTrigger = 10;
                    }

                    if (TriggerMode == CONST_CONST_T15_STR_T15) // ...Every 15 years
                    {
                        Local_Var_intYearsPerTrigger = 15;
                    }

                    if (TriggerMode == CONST_CONST_T20_STR_T20) // ...Every 20 years
                    {
                        Local_Var_intYearsPerTrigger = 20;
                    }

                    if (TriggerMode == CONST_CONST_T30_STR_T30) // ...Every 30 years
                    {
                        Local_Var_intYearsPerTrigger = 30;
                    }

                    // The year span is computed the same way for every non-monthly TriggerMode and
                    // then divided into whole spacing periods.
                    Local_Var_intYearsDiff = asHelper.YearsDiffOf(TriggerStartDate, TriggerEndDate);
                    // Integer division drops a partial period, and the > 0 test avoids dividing by
                    // zero for an unrecognised code. Example: T10 with a 29-year difference gives
                    // (29 + 1) / 10 = 3 triggers, while a 25-year difference gives 26 / 10 = 2.
                    Local_Var_intNumTriggers = Local_Var_intYearsPerTrigger > 0 ? (Local_Var_intYearsDiff + 1) / Local_Var_intYearsPerTrigger : 0;
                    // Slots are months here, so the step is the spacing in months. T10 gives a
                    // step of 120, so marks starting at offset 0 land at slots 0, 120 and 240.
                    Local_Var_intIncrementsPerTrigger = 12 * Local_Var_intYearsPerTrigger;
                }


                // The first mark sits at the trigger start's month offset rather than at month 0
                // of the illustration, so the spacing is counted from the trigger start.
                Local_Var_intTriggerArrayIndex = Local_Var_intMonthEffective;
            }

            // The counter counts triggers, not slots. A zero or negative trigger count means the
            // loop body never runs and TriggerArray stays all zeros.
            Local_Var_intCounter = 0;
            for (; Local_Var_intCounter < Local_Var_intNumTriggers; Local_Var_intCounter++)
            {
                // Out-of-range indices are skipped rather than written, so triggers before slot 0
                // or at or beyond TriggerArrayLenght are dropped without reaching the list
                // indexer.
                if (Local_Var_intTriggerArrayIndex >= CONST_IE_INTEGER_VALUE_ZERO && 
                    Local_Var_intTriggerArrayIndex < TriggerArrayLenght)
                {
                    // A mark is written as 1, the value given to
                    // CONST_IE_YEARS_PER_MONTH_TRIGGER_ARRAY above.
                    TriggerArray[Local_Var_intTriggerArrayIndex] = CONST_IE_YEARS_PER_MONTH_TRIGGER_ARRAY;
                }
                // The index advances even when a mark was skipped, which keeps later marks at
                // their true offsets. Example: with a start of -2 and a step of 1, the first two
                // triggers are dropped and slot 0 is marked by the third.
                Local_Var_intTriggerArrayIndex += Local_Var_intIncrementsPerTrigger;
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
