/*
 * Returns a whole-number age from BirthDate, with AgeCalculationTypeCode choosing the date it is
 * measured to. Codes "02" and "03" measure to the start or end of the birthday-to-birthday period
 * that contains CurrentDate. Codes "04" and "05" measure to dates derived from CurrentDate through
 * ReplaceMonth and ReplaceDayOfMonth. Code "01" rounds to the nearest birthday from year, month
 * and day differences. Any other code, including null, returns AsHelper.DurationOf(BirthDate,
 * CurrentDate). All date arithmetic goes through the shared AsHelper instance taken from the
 * Ninject kernel.
 */
using System;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Description: Calculates Age, default: Birthday method
    /// </summary>
    public static class Function_CalculateAge
    {
        // this is private AsHelper property which is using Ninject kernel to get instance through dependency injection
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
            /// <summary>
            /// AgeCalculationTypeCode is compared with == against the codes "01" to "05"; that
            /// comparison is ordinal and case-sensitive, and a null code matches none without
            /// throwing.
            /// </summary>
            public static int Execute (FendeVan.Engine.Library.IllustrationContext illusCtx, System.Nullable<System.DateTime> BirthDate, System.Nullable<System.DateTime> CurrentDate, string AgeCalculationTypeCode)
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
                // BIRTHDAY through DOWN_ALL_RATES_REVERSE are the five type codes. ADD_MONTHS_ZERO
                // and ADD_MONTHS_ELEVEN are the month arguments passed to ReplaceMonth when
                // building the end dates for codes "05" and "04".
                System.String BIRTHDAY = System.Convert.ToString("01");
                System.String UP_ALL_RATES = System.Convert.ToString("02");
                System.String UP_ALL_RATES_REVERSE = System.Convert.ToString("03");
                System.String DOWN_ALL_RATES = System.Convert.ToString("04");
                System.String DOWN_ALL_RATES_REVERSE = System.Convert.ToString("05");
                System.Int32 ADD_MONTHS_ZERO = AsHelper.ToInt(0);
                System.Int32 ADD_MONTHS_ELEVEN = AsHelper.ToInt(11);
                // Declarations
                System.Nullable<System.DateTime> CalcBirthDate = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
                System.Nullable<System.DateTime> CalcFromMonthDate = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
                System.Nullable<System.DateTime> CalcToMonthDate = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
                int CurrentYear = 0;
                System.Nullable<System.DateTime> LastYearBirthDate = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
                int DaysDif = 0;
                int Age = 0;
                System.Nullable<System.DateTime> DateBeginBirthdayPeriod = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
                System.Nullable<System.DateTime> DateEndBirthdayPeriod = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
                int CalcMonth = 0;
                int CalcDay = 0;
                int TotalYearsDif = 0;
                int TotalMonthsDif = 0;
                int DaysDif1 = 0;
                // Function Body
                CalcBirthDate = CurrentDate;
                // CalcBirthDate, set just above to CurrentDate, is the end date the age is
                // measured to. CalcFromMonthDate takes CurrentDate with month 0 and day 1, and
                // CalcToMonthDate takes month 11 and day 31; they are used only for codes "05" and
                // "04".
                CalcFromMonthDate = AsHelper.ReplaceMonth(CurrentDate, ADD_MONTHS_ZERO);
                CalcFromMonthDate = AsHelper.ReplaceDayOfMonth(CalcFromMonthDate, 1);
                CalcToMonthDate = AsHelper.ReplaceMonth(CurrentDate, ADD_MONTHS_ELEVEN);
                CalcToMonthDate = AsHelper.ReplaceDayOfMonth(CalcToMonthDate, 31);
                CurrentYear = AsHelper.YearOf(CurrentDate);
                // Moving the birth date into CurrentDate's year gives this year's birthday. The
                // sign of DaysDiffOf from that birthday to CurrentDate then decides whether it
                // opens or closes the period around CurrentDate.
                LastYearBirthDate = AsHelper.ReplaceYear(BirthDate, CurrentYear);
                DaysDif = AsHelper.DaysDiffOf(LastYearBirthDate, CurrentDate);
                Age = AsHelper.DurationOf(BirthDate, CurrentDate);
                // The two tests are exact complements, so exactly one of them sets the period. A
                // DaysDif of 0 or more makes this year's birthday the start and the following one
                // the end; a negative DaysDif makes it the end and the previous birthday the
                // start.
                if (DaysDif >= 0)
                {
                    DateBeginBirthdayPeriod = LastYearBirthDate;
                    DateEndBirthdayPeriod = AsHelper.YearsAdd(LastYearBirthDate, 1);
                }
                if (DaysDif < 0)
                {
                    DateEndBirthdayPeriod = LastYearBirthDate;
                    DateBeginBirthdayPeriod = AsHelper.YearsAdd(LastYearBirthDate, -1);
                }
                // Codes 02 to 05 replace the end date with a period boundary before measuring.
                // Codes 01 and unknown keep CurrentDate, so the duration below runs from birth to CurrentDate.
                if ((string)AgeCalculationTypeCode == UP_ALL_RATES)
                {
                    // Measuring to the start of the period gives the age reached at the birthday
                    // that opens it.
                    CalcBirthDate = DateBeginBirthdayPeriod;
                }
                if ((string)AgeCalculationTypeCode == UP_ALL_RATES_REVERSE)
                {
                    // Measuring to the end of the period gives the age reached at the birthday
                    // that closes it.
                    CalcBirthDate = DateEndBirthdayPeriod;
                }
                if ((string)AgeCalculationTypeCode == DOWN_ALL_RATES_REVERSE)
                {
                    CalcBirthDate = CalcFromMonthDate;
                }
                if ((string)AgeCalculationTypeCode == DOWN_ALL_RATES)
                {
                    CalcBirthDate = CalcToMonthDate;
                }
                // This result is the final age for every code except "01", whose branch below
                // replaces it.
                Age = AsHelper.DurationOf(BirthDate, CalcBirthDate);
                if ((string)AgeCalculationTypeCode == BIRTHDAY)
                {
                    // CalcMonth and CalcDay hold years here and are reused for months and days
                    // below. TotalYearsDif is floored at zero before any month borrow.
                    CalcMonth = AsHelper.YearOf(CurrentDate);
                    CalcDay = AsHelper.YearOf(BirthDate);
                    TotalYearsDif = AsHelper.MaxOf(INT_ZERO, CalcMonth - CalcDay);
                    CalcMonth = AsHelper.MonthOf(BirthDate);
                    CalcDay = AsHelper.MonthOf(CurrentDate);
                    TotalMonthsDif = CalcDay - CalcMonth;
                    // A negative month gap borrows a year. Birth month 10 and current month 3 give
                    // -7, which is corrected to 5 months and one year fewer.
                    if (TotalMonthsDif < INT_ZERO)
                    {
                        TotalMonthsDif = TotalMonthsDif + 12;
                        TotalYearsDif = TotalYearsDif - 1;
                    }
                    CalcMonth = AsHelper.DayOf(BirthDate);
                    CalcDay = AsHelper.DayOf(CurrentDate);
                    DaysDif1 = CalcDay - CalcMonth;
                    // More than six months, or exactly six with a positive day gap, rounds up to
                    // the next year. Birth 1980-03-10 and current 2024-09-20 give 44 years, 6
                    // months and a day gap of 10, so the age is 45; on 2024-09-05 the day gap is
                    // -5 and the age stays 44. Days are not borrowed into months, so they matter
                    // only when the month gap is exactly 6.
                    if (TotalMonthsDif > 6 || (TotalMonthsDif == 6 && DaysDif1 > INT_ZERO))
                    {
                        TotalYearsDif = TotalYearsDif + 1;
                    }
                    Age = TotalYearsDif;
                }
                return Age;
            }
    }
}
