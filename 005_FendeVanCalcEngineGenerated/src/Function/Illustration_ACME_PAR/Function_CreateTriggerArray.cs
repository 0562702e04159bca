/*
 * Fills TriggerArray, passed by ref, with TriggerArrayLenght slots of 0 and sets a slot to 1 for
 * each trigger that falls inside the array. The string return is always "NA", so callers read the
 * result from TriggerArray. TriggerArrayMode chooses how the first trigger's slot is measured from
 * IllustrationStartDate: "01" uses AsHelper.DurationOf and "12" uses AsHelper.MonthsDiffOf.
 * TriggerMode then sets how many triggers there are and how many slots apart they lie. The two
 * branches feed one final loop through Start, Count and AnnualSteps, so any mode pair no branch
 * handles leaves every slot at 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Description: Creates and Array with trigger Years
    /// Intent: For Exmaple I would like to have an array of policyholder year values, In which year my RPB will occurs.
    /// </summary>
    public static class Function_CreateTriggerArray
    {
        // this is private AsHelper property which is using Ninject kernel to get instance through dependency injection
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
            /// <summary>
            /// TriggerStartDate and TriggerEndDate bound the triggers, IllustrationStartDate is the
            /// reference point for slot 0, and TriggerArrayLenght is the number of slots. Both mode
            /// strings are compared with ==, which is ordinal and case-sensitive.
            /// </summary>
            public static string Execute (FendeVan.Engine.Library.IllustrationContext illusCtx, System.Nullable<System.DateTime> TriggerStartDate, System.Nullable<System.DateTime> TriggerEndDate, System.Nullable<System.DateTime> IllustrationStartDate, string TriggerMode, System.Int32 TriggerArrayLenght, string TriggerArrayMode, ref List<System.Nullable<System.Int32>> TriggerArray)
            {
                System.Double DBL_MAX = AsHelper.ToDouble(999999999999L);
                System.Int32 TRUE = AsHelper.ToInt(1);
                System.Double DBL_ONE = AsHelper.ToDouble(1);
                System.Double DBL_ZERO = AsHelper.ToDouble(0);
                System.Int32 INT_ZERO = AsHelper.ToInt(0);
                System.Int32 NEG_ONE = AsHelper.ToInt(-1);
                System.Double DBL_NEG_ONE = AsHelper.ToDouble(-1);
                System.String CHECKED = System.Convert.ToString("CHECKED");
                System.String UNCHECKED = System.Convert.ToString("UNCHECKED");
                System.Boolean ON = AsHelper.ToBool(true);
                System.Boolean OFF = AsHelper.ToBool(false);
                System.String FIRST_EXECUTION = System.Convert.ToString("01");
                System.String NOT_FIRST_EXECUTION = System.Convert.ToString("00");
                System.Int32 ONE = AsHelper.ToInt(1);
                System.Int32 ZERO = AsHelper.ToInt(0);
                System.String NA = System.Convert.ToString("NA");
                System.Double PI = AsHelper.ToDouble(3.141592);
                System.Int32 TWO = AsHelper.ToInt(2);
                // The branches test TriggerArrayMode against trigModePRBYear_Service ("01") and
                // trigModePRBMonth_Service ("12"). They test TriggerMode against those two and
                // against the T10, T10RPB, T15, T20 and T30 service codes. Several other names
                // here share the text "01", so passing "01" under any of them reaches the same
                // cases.
                System.String trigMode1thService = System.Convert.ToString("01");
                System.String trigMode2thService = System.Convert.ToString("02");
                System.String trigModePRBPolYear_Service = System.Convert.ToString("01");
                System.String trigModePRBIllustrationStartDate_Service = System.Convert.ToString("03");
                System.String trigModePRBYear_Service = System.Convert.ToString("01");
                System.String trigModePRBMonth_Service = System.Convert.ToString("12");
                System.String trigModeSalaryIncreaseCPI = System.Convert.ToString("99");
                System.String trigModeServiceMode = System.Convert.ToString("T10");
                System.String trigModeServiceBillrunRPB_Mode = System.Convert.ToString("T10RPB");
                System.String trigModeServiceCPI = System.Convert.ToString("T15");
                System.String trigModeServiceRisk = System.Convert.ToString("T20");
                System.String trigModeServiceCOI_Burden = System.Convert.ToString("T30");
                System.String trigModeBillrunService = System.Convert.ToString("01");
                System.String trigModeBillruCPI = System.Convert.ToString("02");
                System.String trigModeBillruRPB = System.Convert.ToString("03");
                System.String trigModeGross_S_TriggerYearFull = System.Convert.ToString("01");
                System.String trigModeGross_S_TriggerYearRealQuarter = System.Convert.ToString("03");
                System.String trigModeGross_S_TriggerYearRealMonth = System.Convert.ToString("02");
                System.String trigModeGross_S_TriggerYearRealDay = System.Convert.ToString("04");
                System.String trigModePCPIPolYear_Service = System.Convert.ToString("00");
                System.Int32 ServiceM_On_Time_PctOf_Target_Receipts = AsHelper.ToInt(100);
                System.Int32 ServiceM_Less_Than_90PctOf_Modal_Target = AsHelper.ToInt(85);
                System.Int32 ServiceM_On_Time_Receipts = AsHelper.ToInt(70);
                System.Int32 ServiceY_On_Time_Receipts = AsHelper.ToInt(70);
                System.Int32 ServiceY_Modal_Target_Not_Reached = AsHelper.ToInt(20);
                System.Int32 ServiceY_Early_Ollover_Receipts = AsHelper.ToInt(55);
                System.Int32 ServiceY_Bonus_Modifier_1 = AsHelper.ToInt(10);
                System.Int32 ServiceY_Bonus_Modifier_2 = AsHelper.ToInt(60);
                System.Int32 ServiceY_Bonus_Boost = AsHelper.ToInt(60);
                System.Int32 ServiceY_No_Market_Return = AsHelper.ToInt(70);
                System.Int32 ServiceY_No_bonus = AsHelper.ToInt(70);
                System.Int32 ServiceY_Bonus_Modifier_low = AsHelper.ToInt(25);
                System.Int32 ServiceY_Per_Life_Commission = AsHelper.ToInt(17);
                System.Int32 ServiceY_Early_On_Time_Receipts = AsHelper.ToInt(18);
                System.Int32 ServiceY_Allocation_Charges = AsHelper.ToInt(16);
                System.Int32 ServiceY_No_Risk_Cost = AsHelper.ToInt(0);
                System.Double ServiceMToDate_Mode_Factor = AsHelper.ToDouble(1.035);
                System.Int32 ServiceMToDate_Carve_Out = AsHelper.ToInt(8);
                System.Double ServiceMToDate_Premium_Commision = AsHelper.ToDouble(0.09);
                System.String RAT_trNCB = System.Convert.ToString("37");
                System.String RAT_NIDividend = System.Convert.ToString("01");
                System.String RAT_trEarlyPremiums = System.Convert.ToString("35");
                System.String RAT_trInvestComm_TargPrem = System.Convert.ToString("20");
                System.String RAT_trAdminCharge = System.Convert.ToString("07");
                System.String RAT_trInitLoad = System.Convert.ToString("00");
                System.String RAT_trPerLifeComm = System.Convert.ToString("01");
                System.String RAT_trMonthlyServFee = System.Convert.ToString("02");
                System.String RAT_trPaidUpAdd = System.Convert.ToString("00");
                System.String RAT_trGuaranteedPUA = System.Convert.ToString("01");
                System.String RAT_trNCBAccount = System.Convert.ToString("02");
                System.String RAT_trPUP = System.Convert.ToString("00");
                System.String RAT_trPumaPUA = System.Convert.ToString("04");
                System.String RAT_trPerLifeCommTax = System.Convert.ToString("71");
                System.String RAT_trMarketReturnMethodology = System.Convert.ToString("34");
                System.String RAT_Modal_Premiums = System.Convert.ToString("01");
                System.String RAT_Single_Premium = System.Convert.ToString("02");
                System.String RAT_Top_Up_Premiums = System.Convert.ToString("03");
                System.String RAT_Increasing_Single_Premiums = System.Convert.ToString("04");
                System.String RAT_Average_Premium = System.Convert.ToString("04");
                System.String RAT_Expenses = System.Convert.ToString("22");
                System.String RAT_Monthly_Bonus_Distribution = System.Convert.ToString("34");
                System.String RAT_Service_Fee = System.Convert.ToString("75");
                System.String RAT_Admin_Charges = System.Convert.ToString("76");
                System.String RAT_Guaranteed_PUA = System.Convert.ToString("77");
                System.String RAT_Puma_PUA = System.Convert.ToString("78");
                System.String RAT_Service_Period_Payment = System.Convert.ToString("08");
                System.String RAT_Initial_Load_IL = System.Convert.ToString("80");
                System.String RAT_Per_Life_Commission_Tax = System.Convert.ToString("71");
                System.Double Service_Mode_Factor_0 = AsHelper.ToDouble(100);
                System.String CAL_Year_Full_Month = System.Convert.ToString("01");
                System.String CAL_Year_On_Current_Year = System.Convert.ToString("02");
                System.String CAL_Year_On_Service_Anniversary_year = System.Convert.ToString("03");
                System.String Calendar_Year_Full_Month = System.Convert.ToString("01");
                System.String Calendar_Year_On_Current_Year = System.Convert.ToString("02");
                System.String Calendar_Year_On_Service_Anniversary_year = System.Convert.ToString("03");
                System.String Month_Actual_Trigger = System.Convert.ToString("04");
                System.String Day_Trigger = System.Convert.ToString("05");
                System.String Admin_Charge = System.Convert.ToString("52");
                System.String Expense_on_Investment_Commission = System.Convert.ToString("53");
                System.String exP_05_LAHEI = System.Convert.ToString("520");
                System.String exP_06_LAHEI = System.Convert.ToString("530");
                System.String Annual_Premium = System.Convert.ToString("161");
                System.String Monthly_Premium_Instalment = System.Convert.ToString("162");
                System.String Single_Premium = System.Convert.ToString("163");
                System.String Premium_Brokerage = System.Convert.ToString("164");
                System.String Brokerage_Repeated = System.Convert.ToString("1618");
                System.String Monthly_Percentage_Target_Calculation = System.Convert.ToString("06");
                System.String Add_COI_Charge = System.Convert.ToString("07");
                System.String Less_Receipts_Quarterly = System.Convert.ToString("08");
                System.String ManualInput = System.Convert.ToString("09");
                // Declarations
                int TimeDif = 0;
                int TimeRest = 0;
                int Count = 0;
                int AnnualSteps = 0;
                int Start = 0;
                int IllustrationStartMonth = 0;
                int LeastServiceMonth = 0;
                int Count_CreateTrigger = 0;
                // Function Body
                TriggerArray = new System.Collections.Generic.List<System.Nullable<System.Int32>>(AsHelper.ToInt(TriggerArrayLenght));
                TriggerArray.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<Int32>(ZERO),AsHelper.ToInt(TriggerArrayLenght)));
                // Yearly case: the first trigger's slot is the DurationOf from
                // IllustrationStartDate to TriggerStartDate, and each later trigger is one slot
                // further on.
                if ((string)TriggerArrayMode == trigModePRBYear_Service)
                {
                    TimeDif = AsHelper.DurationOf(IllustrationStartDate, TriggerStartDate);
                    TimeRest = AsHelper.DurationOf(TriggerEndDate, IllustrationStartDate);
                    if ((string)TriggerMode == trigModePRBYear_Service)
                    {
                        // With TriggerMode "01" one trigger is counted for each year from
                        // TriggerStartDate to TriggerEndDate, both ends included. A YearsDiffOf of
                        // 4 gives 5 triggers, in slots Start to Start + 4.
                        Count = AsHelper.YearsDiffOf(TriggerStartDate, TriggerEndDate);
                        Count = Count + 1;
                        AnnualSteps = ONE;
                    }
                    if ((string)TriggerMode == trigModePRBMonth_Service)
                    {
                        Count = AsHelper.MonthsDiffOf(TriggerStartDate, TriggerEndDate);
                        // With TriggerMode "12" the month span plus one is turned into whole
                        // years. A MonthsDiffOf of 35 gives 36 / 12 = 3 triggers, one slot apart.
                        Count = AsHelper.ToInteger(AsHelper.ToDecimal(Count + 1) / 12d);
                        AnnualSteps = ONE;
                    }
                    // Any other TriggerMode leaves Count at 0 in this case, so the final loop
                    // marks nothing.
                    Start = TimeDif;
                }
                // Monthly case: slots are months counted by MonthsDiffOf from
                // IllustrationStartDate. TimeDif and TimeRest are the slots of the first and last
                // possible trigger.
                if ((string)TriggerArrayMode == trigModePRBMonth_Service)
                {
                    IllustrationStartMonth = AsHelper.MonthOf(IllustrationStartDate);
                    TimeDif = AsHelper.MonthsDiffOf(IllustrationStartDate, TriggerStartDate);
                    TimeRest = AsHelper.MonthsDiffOf(IllustrationStartDate, TriggerEndDate);
                    if ((string)TriggerMode == trigModePRBMonth_Service)
                    {
                        // Both ends are included, so TimeDif 3 and TimeRest 14 give a Count of 12,
                        // marking slots 3 through 14.
                        Count = TimeRest - TimeDif + 1;
                        AnnualSteps = ONE;
                    }
                    // For the other modes, triggers lie LeastServiceMonth years apart, which
                    // AnnualSteps = 12 * LeastServiceMonth turns into month slots. Mode "01"
                    // therefore steps 12 slots and "T10" steps 120.
                    if ((string)TriggerMode != trigModePRBMonth_Service)
                    {
                        if ((string)TriggerMode == trigModePRBYear_Service)
                        {
                            LeastServiceMonth = ONE;
                        }
                        if ((string)TriggerMode == trigModeServiceMode)
                        {
                            LeastServiceMonth = 10;
                        }
                        if ((string)TriggerMode == trigModeServiceBillrunRPB_Mode)
                        {
                            LeastServiceMonth = 10;
                        }
                        if ((string)TriggerMode == trigModeServiceCPI)
                        {
                            LeastServiceMonth = 15;
                        }
                        if ((string)TriggerMode == trigModeServiceRisk)
                        {
                            LeastServiceMonth = 20;
                        }
                        if ((string)TriggerMode == trigModeServiceCOI_Burden)
                        {
                            LeastServiceMonth = 30;
                        }
                        // An unrecognised mode leaves LeastServiceMonth at 0, and then no month
                        // is marked.
                        TimeRest = AsHelper.YearsDiffOf(TriggerStartDate, TriggerEndDate);
                        Count = LeastServiceMonth > 0 ? (TimeRest + 1) / LeastServiceMonth : 0;
                        AnnualSteps = 12 * LeastServiceMonth;
                    }
                    Start = TimeDif;
                }
                // A TriggerArrayMode other than "01" or "12" leaves Start, Count and AnnualSteps
                // at 0, so the loop below does not run and every slot stays 0.
                Count_CreateTrigger = Start;
                for (int i = ZERO;
                    (i < Count);
                    i++
                )
                {
                    // Triggers outside the array are skipped instead of throwing, including those
                    // before IllustrationStartDate where Start is negative, yet each one still
                    // uses up one of the Count steps. With Start -2, Count 5 and step 1, the loop
                    // visits slots -2 to 2 and marks only 0, 1 and 2.
                    if (Count_CreateTrigger >= ZERO && Count_CreateTrigger < TriggerArrayLenght)
                    {
                        TriggerArray[Count_CreateTrigger] = ONE;
                    }
                    // Whenever Count is positive, AnnualSteps is positive too (1, or 12 to 360),
                    // so the slot index only moves forward.
                    Count_CreateTrigger = Count_CreateTrigger + AnnualSteps;
                }
                // The flags live in TriggerArray; the returned NA is the same for every input.
                return NA;
            }
    }
}
