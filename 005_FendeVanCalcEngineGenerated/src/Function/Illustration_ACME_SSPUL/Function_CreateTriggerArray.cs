/*
 * Builds an integer flag list of a given length that is zero everywhere except for a 1 at each
 * position where a trigger falls between a trigger start date and a trigger end date. Positions
 * are measured from an illustration start date. The array mode, "01" or "12", sets the unit of
 * each position and the start offset. The trigger mode sets how many flags are written and how far
 * apart they are. A final loop writes the flags, starting at the start offset, stepping by the
 * spacing and skipping positions outside the list. The list is handed back through the ref
 * parameter and the method returns "NA".
 */
using System;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Linq;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    // ReSharper disable once InconsistentNaming
    public static class Function_CreateTriggerArray
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static string Execute(IllustrationContext illusCtx, DateTime? TriggerStartDate, DateTime? TriggerEndDate, DateTime? IllustrationStartDate, string TriggerMode, int TriggerArrayLenght, string TriggerArrayMode, ref List<int?> TriggerArray)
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
            string sys_Str_TriggerFrequency_Monthly = Convert.ToString("12");
            string sys_Str_TriggerFrequency_Annual = Convert.ToString("01");
            string sys_Str_TriggerArrayMode_Annual = Convert.ToString("01");
            string sys_Str_TriggerArrayMode_Monthly = Convert.ToString("12");
            string TriggerMode_Tenup = Convert.ToString("T10");
            string TriggerMode_TenUpRp = Convert.ToString("T10RPB");
            string TriggerMode_FifthUp = Convert.ToString("T15");
            string TriggerMode_TwentiethUp = Convert.ToString("T20");
            string TriggerMode_ThirtiethUp = Convert.ToString("T30");
            int Total_Num = default(int);
            int Trigger_Start_Duration = default(int);
            int Max_Short_Term_Premium_Period = default(int);
            int Elapsed_Years = default(int);
            int bucket_count = default(int);
            int Bucket_Periodicity = default(int);
            int Elapsed_Months = default(int);
            int Disc_Start_Offset = default(int);
            int Disc_End_Offset = default(int);
            int TriggerPeriodicity_C = default(int);
            int valueIndex_2 = default(int);
            // Any list passed in is replaced, not reused. The new list holds TriggerArrayLenght
            // zeros, so every position left unmarked reads 0.
            TriggerArray = new List<int?>(AsHelper.ToInt(TriggerArrayLenght));
            TriggerArray.AddRange(Enumerable.Repeat((int?)sys_Int_Zero, AsHelper.ToInt(TriggerArrayLenght)));
            // An array mode other than "01" or "12" leaves the flag count at 0, so the result is
            // all zeros.
            if (TriggerArrayMode == sys_Str_TriggerArrayMode_Annual)
            {
                // In this mode the first flag goes at the DurationOf offset from the illustration
                // start to the trigger start.
                Trigger_Start_Duration = AsHelper.DurationOf(IllustrationStartDate, TriggerStartDate);
                Max_Short_Term_Premium_Period = AsHelper.DurationOf(TriggerEndDate, IllustrationStartDate);
                if (TriggerMode == sys_Str_TriggerFrequency_Annual)
                {
                    // Annual triggers flag one position per year of the range plus one, at
                    // consecutive positions.
                    Elapsed_Years = AsHelper.YearsDiffOf(TriggerStartDate, TriggerEndDate);
                    bucket_count = Elapsed_Years + 1;
                    Bucket_Periodicity = 1;
                }
                if (TriggerMode == sys_Str_TriggerFrequency_Monthly)
                {
                    Elapsed_Months = AsHelper.MonthsDiffOf(TriggerStartDate, TriggerEndDate);
                    // The month span plus one is divided by 12 and converted with ToInteger to get
                    // the flag count. With periodicity 1 these flags also go at consecutive
                    // positions. A trigger mode other than "01" or "12" leaves the count at 0
                    // here.
                    bucket_count = AsHelper.ToInteger((AsHelper.ToDecimal(Elapsed_Months + 1) / 12d));
                    Bucket_Periodicity = 1;
                }
                Total_Num = Trigger_Start_Duration;
            }
            if (TriggerArrayMode == sys_Str_TriggerArrayMode_Monthly)
            {
                Disc_Start_Offset = AsHelper.MonthOf(IllustrationStartDate);
                // In this mode each position is one month, and the offsets of the trigger start
                // and end are month differences from the illustration start.
                Trigger_Start_Duration = AsHelper.MonthsDiffOf(IllustrationStartDate, TriggerStartDate);
                Disc_End_Offset = AsHelper.MonthsDiffOf(IllustrationStartDate, TriggerEndDate);
                if (TriggerMode == sys_Str_TriggerFrequency_Monthly)
                {
                    // One flag per month, with the start and end months included. For example, a
                    // start offset of 3 and an end offset of 5 mark positions 3, 4 and 5.
                    bucket_count = Disc_End_Offset - Trigger_Start_Duration + 1;
                    Bucket_Periodicity = 1;
                }
                if (TriggerMode != sys_Str_TriggerFrequency_Monthly)
                {
                    // Each listed mode sets the cycle length in years: "01" is yearly, and both
                    // "T10" and "T10RPB" are ten-yearly.
                    if (TriggerMode == sys_Str_TriggerFrequency_Annual)
                    {
                        TriggerPeriodicity_C = 1;
                    }
                    if (TriggerMode == TriggerMode_Tenup)
                    {
                        TriggerPeriodicity_C = 10;
                    }
                    if (TriggerMode == TriggerMode_TenUpRp)
                    {
                        TriggerPeriodicity_C = 10;
                    }
                    if (TriggerMode == TriggerMode_FifthUp)
                    {
                        TriggerPeriodicity_C = 15;
                    }
                    if (TriggerMode == TriggerMode_TwentiethUp)
                    {
                        TriggerPeriodicity_C = 20;
                    }
                    if (TriggerMode == TriggerMode_ThirtiethUp)
                    {
                        TriggerPeriodicity_C = 30;
                    }
                    Elapsed_Years = AsHelper.YearsDiffOf(TriggerStartDate, TriggerEndDate);
                    // Integer division drops a trailing partial cycle, e.g. 24 elapsed years with
                    // mode "T10" gives 25/10 = 2 triggers, in months 0 and 120 from the start. A
                    // mode not listed here leaves the periodicity at 0, and then no month is
                    // marked.
                    bucket_count = TriggerPeriodicity_C > 0 ? (Elapsed_Years + 1) / TriggerPeriodicity_C : 0;
                    // The step is the cycle length in months, so "T30" places flags 360 positions
                    // apart.
                    Bucket_Periodicity = 12 * TriggerPeriodicity_C;
                }
                Total_Num = Trigger_Start_Duration;
            }
            valueIndex_2 = 0;
            while (valueIndex_2 < bucket_count)
            {
                #region Sequence
                // Offsets before the illustration start or past the end of the list are skipped
                // rather than written. A trigger range longer than the list therefore sets no
                // flags beyond it and raises no index error.
                if (Total_Num >= sys_Int_Zero && Total_Num < TriggerArrayLenght)
                {
                    TriggerArray[Total_Num] = (int?)sys_Int_PlusOne;
                }
                #endregion
                Total_Num += Bucket_Periodicity;
                valueIndex_2++;
            }
            return sys_Str_NA;
        }
    }
}
