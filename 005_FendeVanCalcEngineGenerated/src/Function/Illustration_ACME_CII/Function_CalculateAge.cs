/*
 * Computes an integer age from a birth date and a current date under a selectable age-calculation
 * code. It first builds candidate reference dates from CurrentDate: the last and next birthday
 * around it, and two dates made by replacing its month and day. It then picks one of them by code
 * and takes AsHelper.DurationOf from BirthDate to it. Code "01" instead works out the year
 * difference with month and day arithmetic to get the nearest birthday. All date work goes through
 * the static AsHelper, resolved once from the Ninject kernel.
 */
using System;
using Ninject;

using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    public static class Function_CalculateAge
    {
        //FendeVan functions use built-in variables that typically start with As (example:  AsHelper)
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Codes "01" (nearest), "02" (last), "03" (next), "04" and "05" each pick a reference
        /// date. Any other code falls through to DurationOf(BirthDate, CurrentDate).
        /// </summary>
        public static int Execute(IllustrationContext illusCtx, Nullable<System.DateTime> BirthDate, Nullable<System.DateTime> CurrentDate, String AgeCalculationTypeCode)
        {
            #region 'local'Constants
            Double NullableDouble = AsHelper.ToDouble(999999999999);
            int LowLimit = AsHelper.ToInt(1);
            Double One = AsHelper.ToDouble(1);
            Double Zero = AsHelper.ToDouble(0);
            int IntZero = AsHelper.ToInt(0);
            int IntNegativeOne = AsHelper.ToInt(-1);
            Double NegativeOne = AsHelper.ToDouble(-1);
            String VarChecked = System.Convert.ToString("CHECKED");
            String VarUnChecked = System.Convert.ToString("UNCHECKED");
            bool BoolTrue = AsHelper.ToBool(true);
            bool BoolFalse = AsHelper.ToBool(false);
            String StringReset = System.Convert.ToString("01");
            String StringoffSet = System.Convert.ToString("00");
            int IntReset = AsHelper.ToInt(1);
            int IntoffSet = AsHelper.ToInt(0);
            String NullableString = System.Convert.ToString("NA");
            Double NullableDoubleCustom = AsHelper.ToDouble(3.141592);
            int NullableIntegerCustom = AsHelper.ToInt(2);
            // Only these five codes change the result, and they are matched to
            // AgeCalculationTypeCode with ordinal string equality. A null code, or one such as "2"
            // or " 02", matches none of them and yields DurationOf(BirthDate, CurrentDate).
            String AgeCalculationBasedOnLastBirthDay = System.Convert.ToString("02");
            String AgeCalculationBasedOnNearestBirthDay = System.Convert.ToString("01");
            String AgeCalculationBasedOnNextBirthDay = System.Convert.ToString("03");
            String AgeCalculationBasedOnLastMonthFirstDayToNextMonthFirstDayIn1Year = System.Convert.ToString("04");
            String AgeCalculationBasedAgeNearJanFourandJuly15 = System.Convert.ToString("05");
            // These are the month arguments 0 and 11 handed to ReplaceMonth below, paired with day
            // 1 and day 31 respectively.
            int IntBirthDateBetweenJanFirst = AsHelper.ToInt(0);
            int IntBirthDateBetweenJanElevenEnd = AsHelper.ToInt(11);
            #endregion 'local'Constants

            Nullable<System.DateTime> LocalBirthDate;
            Nullable<System.DateTime> dtMonthlyParticipationDate = new Nullable<System.DateTime>(DateTime.MinValue);
            Nullable<System.DateTime> dtMonthlyParticipationEndDate = new Nullable<System.DateTime>(DateTime.MinValue);
            int iCurrentCoverageYear;
            Nullable<System.DateTime> LocalBirthDateInCoverageYear = new Nullable<System.DateTime>(DateTime.MinValue);
            int iBirthDateNCoverageDateDiffInDays;
            int iDuration;
            Nullable<System.DateTime> dtLastBirthDayDate = new Nullable<System.DateTime>(DateTime.MinValue);
            Nullable<System.DateTime> dtNextBirthDayDate = new Nullable<System.DateTime>(DateTime.MinValue);
            int iCurrentYear;
            int iBirthYear;
            int iAge;
            int iBirthMonth;
            int iCurrentMonth;
            int iBirthDay;
            int iCurrentDay;
            int iAgeMonthDiff;
            int iAgeDayDiff;
            // The reference date starts as CurrentDate and stays so for code "01" and for unknown
            // codes; codes "02" to "05" overwrite it below.
            LocalBirthDate = CurrentDate;
            // Codes "05" and "04" use these two dates, each built by passing CurrentDate through
            // ReplaceMonth and then ReplaceDayOfMonth.
            dtMonthlyParticipationDate = new Nullable<System.DateTime>(AsHelper.ReplaceMonth(CurrentDate, IntBirthDateBetweenJanFirst));
            dtMonthlyParticipationDate = new Nullable<System.DateTime>(AsHelper.ReplaceDayOfMonth(dtMonthlyParticipationDate, 1));
            dtMonthlyParticipationEndDate = new Nullable<System.DateTime>(AsHelper.ReplaceMonth(CurrentDate, IntBirthDateBetweenJanElevenEnd));
            dtMonthlyParticipationEndDate = new Nullable<System.DateTime>(AsHelper.ReplaceDayOfMonth(dtMonthlyParticipationEndDate, 31));

            iCurrentCoverageYear = AsHelper.YearOf(CurrentDate);
            // The birthday is moved into CurrentDate's year, and the sign of its day difference to
            // CurrentDate decides whether that anniversary counts as the last or the next
            // birthday.
            LocalBirthDateInCoverageYear = new Nullable<System.DateTime>(AsHelper.ReplaceYear(BirthDate, iCurrentCoverageYear));
            iBirthDateNCoverageDateDiffInDays = AsHelper.DaysDiffOf(LocalBirthDateInCoverageYear, CurrentDate);
            iDuration = AsHelper.DurationOf(BirthDate, CurrentDate);
            // At zero or more, this year's anniversary is the last birthday and the one a year
            // later is the next. The two conditions cover every int, so both dates are always set.
            if (iBirthDateNCoverageDateDiffInDays >= 0)
            {
                dtLastBirthDayDate = LocalBirthDateInCoverageYear;
                dtNextBirthDayDate = AsHelper.YearsAdd(LocalBirthDateInCoverageYear, 1);
            }
            if (iBirthDateNCoverageDateDiffInDays < 0)
            {
                dtNextBirthDayDate = LocalBirthDateInCoverageYear;
                dtLastBirthDayDate = AsHelper.YearsAdd(LocalBirthDateInCoverageYear, -1);
            }
            if (AgeCalculationTypeCode == AgeCalculationBasedOnLastBirthDay)
            {
                LocalBirthDate = dtLastBirthDayDate;
            }
            if (AgeCalculationTypeCode == AgeCalculationBasedOnNextBirthDay)
            {
                LocalBirthDate = dtNextBirthDayDate;
            }
            if (AgeCalculationTypeCode == AgeCalculationBasedAgeNearJanFourandJuly15)
            {
                LocalBirthDate = dtMonthlyParticipationDate;
            }
            if (AgeCalculationTypeCode == AgeCalculationBasedOnLastMonthFirstDayToNextMonthFirstDayIn1Year)
            {
                LocalBirthDate = dtMonthlyParticipationEndDate;
            }
            // This DurationOf, from BirthDate to the chosen reference date, is the result for
            // every code except "01", which replaces it below.
            iDuration = AsHelper.DurationOf(BirthDate, LocalBirthDate);
            if (AgeCalculationTypeCode == AgeCalculationBasedOnNearestBirthDay)
            {
                iCurrentYear = AsHelper.YearOf(CurrentDate);
                iBirthYear = AsHelper.YearOf(BirthDate);
                // MaxOf floors the year difference at 0 when BirthDate's year is after
                // CurrentDate's; the month borrow below can still take the result to -1.
                iAge = AsHelper.MaxOf(IntZero, (iCurrentYear - iBirthYear));
                iBirthMonth = AsHelper.MonthOf(BirthDate);
                iCurrentMonth = AsHelper.MonthOf(CurrentDate);
                // A negative month difference borrows a year, e.g. birth 1990-08-20 and current
                // 2024-03-10 give 34 years, then -5 months becomes 7 and the age becomes 33.
                iAgeMonthDiff = (iCurrentMonth - iBirthMonth);
                if (iAgeMonthDiff < IntZero)
                {
                    iAgeMonthDiff = (iAgeMonthDiff + 12);
                    iAge = iAge - 1;
                }
                iBirthDay = AsHelper.DayOf(BirthDate);
                iCurrentDay = AsHelper.DayOf(CurrentDate);
                iAgeDayDiff = (iCurrentDay - iBirthDay);
                // The age rounds up past six months, or at exactly six months with a later day. In
                // the example above, 7 months gives 34. A six-month gap with equal days does not
                // round up.
                if ((iAgeMonthDiff > 6) || ((iAgeMonthDiff == 6) && (iAgeDayDiff > IntZero)))
                {
                    iAge = iAge + 1;
                }
                iDuration = iAge;
            }
            return iDuration;
        }
    }
}
