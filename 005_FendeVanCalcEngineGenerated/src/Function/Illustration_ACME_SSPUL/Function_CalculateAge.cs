/*
 * Computes several candidate reference dates up front, picks one by code, and measures the years
 * from BirthDate to it; code "01" then discards that result in favour of its own month-and-day
 * rounding.
 */
using FendeVan.Engine.Library;
using System;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Parameters;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_CalculateAge
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Returns age in whole years by AgeCalculationTypeCode. "01" is nearest birthday;
        /// "02"/"03" use the birthday before/after CurrentDate within the year; "04" uses Dec 31;
        /// "05" uses Jan 1 of CurrentDate's year. Any other code gives the duration from BirthDate
        /// to CurrentDate, per DurationOf.
        /// </summary>
        public static int Execute(IllustrationContext illusCtx, DateTime? BirthDate, DateTime? CurrentDate, string AgeCalculationTypeCode)
        {
            int indexOfFirst = 1;
            int zeroInt = 0;
            int negOneInt = -1;
            string nearestBirthday = "01";
            string calendarMidyear = "02";
            string calendarYear = "03";
            string yearEnd = "04";
            string age_last_year_end = "05";
            // ReplaceMonth is given 0 for January and 11 for December, so months passed to it
            // count from zero.
            int integerRepresentationOfJanuary = zeroInt;
            int integerRepresentationOfDecemeber = AsHelper.ToInt(11);
            DateTime? birthAge = CurrentDate;
            DateTime? ageLastYearEnd = AsHelper.ReplaceMonth(CurrentDate, integerRepresentationOfJanuary);
            ageLastYearEnd = AsHelper.ReplaceDayOfMonth(ageLastYearEnd, indexOfFirst);
            DateTime? yearEndDate = AsHelper.ReplaceMonth(CurrentDate, integerRepresentationOfDecemeber);
            yearEndDate = AsHelper.ReplaceDayOfMonth(yearEndDate, 31);
            int currentYear = AsHelper.YearOf(CurrentDate);
            DateTime? currentBirthday = AsHelper.ReplaceYear(BirthDate, currentYear);
            int currentDayDiff = AsHelper.DaysDiffOf(currentBirthday, CurrentDate);
            int duration = AsHelper.DurationOf(BirthDate, CurrentDate);
            DateTime? nextBirthDate = null;
            DateTime? prevBirthDate = null;
            // Between them, the two branches always leave this year's birthday as one date and a
            // date a year away as the other. A zero or positive day difference makes this year's
            // birthday nextBirthDate, with prevBirthDate a year later. A negative difference makes
            // it prevBirthDate, with nextBirthDate a year earlier.
            if (currentDayDiff >= zeroInt)
            {
                nextBirthDate = currentBirthday;
                prevBirthDate = AsHelper.YearsAdd(currentBirthday, indexOfFirst);
            }
            if (currentDayDiff < zeroInt)
            {
                prevBirthDate = currentBirthday;
                nextBirthDate = AsHelper.YearsAdd(currentBirthday, negOneInt);
            }
            if (AgeCalculationTypeCode == calendarMidyear)
            {
                birthAge = nextBirthDate;
            }
            if (AgeCalculationTypeCode == calendarYear)
            {
                birthAge = prevBirthDate;
            }
            if (AgeCalculationTypeCode == age_last_year_end)
            {
                birthAge = ageLastYearEnd;
            }
            if (AgeCalculationTypeCode == yearEnd)
            {
                birthAge = yearEndDate;
            }
            // Codes without a branch above keep birthAge at CurrentDate; for "01" this result is
            // replaced below.
            duration = AsHelper.DurationOf(BirthDate, birthAge);
            if (AgeCalculationTypeCode == nearestBirthday)
            {
                int birthYear = AsHelper.YearOf(CurrentDate);
                int year = AsHelper.YearOf(BirthDate);
                // The year difference is floored at zero, then reduced by one when the birth month
                // is still ahead in the current year.
                int currentAge = AsHelper.MaxOf(zeroInt, birthYear - year);
                int birthMonth = AsHelper.MonthOf(BirthDate);
                int currentMonth = AsHelper.MonthOf(CurrentDate);
                int monthDiff = currentMonth - birthMonth;
                if (monthDiff < zeroInt)
                {
                    monthDiff += 12;
                    currentAge--;
                }
                int birthDay = AsHelper.DayOf(BirthDate);
                int currentDay = AsHelper.DayOf(CurrentDate);
                int dayDiff = currentDay - birthDay;
                // More than six months past the birthday, or exactly six with a later day of
                // month, rounds up. Example: born March 15 and measured 40 years later on
                // September 20, monthDiff is 6 and dayDiff is 5, so the age is 41. On September 10
                // it stays 40. On February 10, monthDiff becomes 11, and the age of 39 rounds up
                // to 40.
                if (monthDiff > 6 || (monthDiff == 6 && dayDiff > zeroInt))
                {
                    currentAge++;
                }
                duration = currentAge;
            }
            return duration;
        }
    }
}
