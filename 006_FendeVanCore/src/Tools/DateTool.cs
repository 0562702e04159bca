/*
 * Turns a date of birth into a whole-number age under several conventions chosen by
 * AgeCalculationMethod, and turns an age back into an approximate birth date. Most conventions
 * first find the latest birthday on or before a reference date with GetLastBirthdate, compare
 * years, and round up to the coming birthday's age where the convention asks. Several methods
 * treat a reference of DateTime.MinValue as "use today", while GetAge passes the current time
 * explicitly. The class holds no state, so its methods can be called in any order.
 */
namespace FendeVan.Core.Tools
{
    using System;
    using System.Linq;

    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Tools.Interfaces;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

    [Bind]
    public class DateTool : IDateTool
    {
        /// <summary>
        /// Retrieve the appropriate age based on the given calculation mode and the given per DOB using the current date as the reference
        /// </summary>
        /// <param name="ageMethod">
        /// The age mode to use for the calculation
        /// </param>
        /// <param name="dob">
        /// The date of birth used for the calculation
        /// </param>
        /// <returns>
        /// The person's age
        /// </returns>
        public int GetAge(AgeCalculationMethod ageMethod, DateTime dob)
        {
            // Passes DateTime.Now with its time of day; only the months-based method truncates it
            // to midnight, the others compare the full value.
            return this.GetAge(ageMethod, dob, DateTime.Now);
        }

        /// <summary>
        /// Retrieve the appropriate age based on the given calculation mode and the given per DOB and reference date
        /// </summary>
        /// <param name="ageMethod">
        /// The age mode to use for the calculation
        /// </param>
        /// <param name="dob">
        /// The date of birth used for the calculation
        /// </param>
        /// <param name="refDate">
        /// Use this reference for the calculation
        /// </param>
        /// <returns>
        /// The person's age
        /// </returns>
        public int GetAge(AgeCalculationMethod ageMethod, DateTime dob, DateTime refDate)
        {
            int age;
            // Any value not matched below falls back to the age at last birthday, the same as
            // AgeLastBirthday.
            switch (ageMethod)
            {
                case AgeCalculationMethod.AgeLastBirthday:
                    age = this.LastBirthdayAgeFromDob(dob, refDate);
                    break;
                case AgeCalculationMethod.AgeNearestInDays:
                    age = this.NearestByDaysBirthdayAgeFromDob(dob, refDate);
                    break;
                case AgeCalculationMethod.AgeNearestInMonths:
                    age = this.NearestByMonthsBirthdayAgeFromDob(dob, refDate);
                    break;
                case AgeCalculationMethod.AgeNextBirthday:
                    age = this.NextBirthdayAgeFromDob(dob, refDate);
                    break;
                case AgeCalculationMethod.AgeOnDecember31:
                    age = this.AgeOn31December(dob, refDate);
                    break;
                default:
                    age = this.LastBirthdayAgeFromDob(dob, refDate);
                    break;
            }

            return age;
        }

        /// <summary>
        /// Retrieve the date of birth based on the age of the person using the current year
        /// </summary>
        /// <param name="age">
        /// The person's age
        /// </param>
        /// <returns>
        /// The date of birth that would be internally updated
        /// </returns>
        public DateTime DobFromAge(int age)
        {
            // Uses DateTime.Today, so the result is at midnight.
            return DobFromAge(age, DateTime.Today);
        }

        /// <summary>
        /// Retrieve the date of birth based on the age of the person and the given year
        /// </summary>
        /// <param name="age">
        /// The person's age
        /// </param>
        /// <param name="refDate">
        /// Use this reference for the calculation
        /// </param>
        /// <returns>
        /// The date of birth that would be internally updated
        /// </returns>
        private DateTime DobFromAge(int age, DateTime refDate)
        {
            // Example: age 34 with reference 2024-03-01 gives 1990-03-01; a 29 February reference
            // moved to a non-leap year becomes 28 February.
            return refDate.AddYears(-age);
        }

        /// <summary>
        /// The get last birthday.
        /// </summary>
        /// <param name="dob">
        /// The dob.
        /// </param>
        /// <param name="cmp">
        /// The cmp.
        /// </param>
        /// <returns>
        /// The <see cref="DateTime"/>.
        /// </returns>
        public DateTime GetLastBirthdate(DateTime dob, DateTime cmp)
        {
            // Get this year's birthday
            DateTime ret = dob.AddYears(cmp.Year - dob.Year);

            // If not reached yet, subtract one year
            if (DateTime.Compare(cmp, ret) < 0)
            {
                // Example: dob 1990-08-15 and cmp 2024-03-01 give 2024-08-15, which is after cmp,
                // so the result becomes 2023-08-15. A 29 February birth maps to 28 February in
                // non-leap years, and the comparison includes the time of day.
                ret = ret.AddYears(-1);
            }

            // The result is never after cmp, which callers rely on when they subtract it from the
            // reference or test it against the reference.
            return ret;
        }

        /// <summary>
        /// Get the nearest age by month.
        /// </summary>
        /// <param name="dob">
        /// The person's date of birth
        /// </param>
        /// <param name="refDate">
        /// Use this reference for the calculation
        /// </param>
        /// <returns>
        /// The number of years between the person's birthday and now
        /// </returns>
        public int NearestByMonthsBirthdayAgeFromDob(DateTime dob, DateTime refDate)
        {
            // Truncating to midnight keeps the half-year test on whole dates; DateTime.MinValue
            // stays MinValue, so the today fallback below still works.
            refDate = new DateTime(refDate.Year, refDate.Month, refDate.Day, 0, 0, 0, 0);

            int ret;

            // Get Today
            DateTime now = DateTime.Today;

            // DateTime.MinValue acts as a "no reference" marker and selects today.
            if (refDate != DateTime.MinValue)
            {
                now = refDate;
            }

            // Get Last Birthday
            DateTime lastBirthday = this.GetLastBirthdate(dob, now);

            // Get Mid point between this and Next Birthday
            // if now between now and that mid point, use last birthday as age
            // otherwise, next birthday as age
            if (lastBirthday <= now && now <= lastBirthday.AddMonths(6))
            {
                // lastBirthday is never after now, so only the six-month bound decides; example:
                // dob 1990-08-15 and reference 2024-01-10 give last birthday 2023-08-15, within
                // six months (up to 2024-02-15), so age 33.
                ret = lastBirthday.Year - dob.Year;
            }
            else
            {
                // Past the six-month point the coming birthday's age is used: reference 2024-03-01
                // lies after 2024-02-15, so the age is 2024 - 1990 = 34.
                ret = lastBirthday.AddYears(1).Year - dob.Year;
            }

            return ret;
        }

        /// <summary>
        /// Get the nearest age by days.
        /// </summary>
        /// <param name="dob">
        /// The person's date of birth
        /// </param>
        /// <param name="refDate">
        /// Use this reference for the calculation
        /// </param>
        /// <returns>
        /// The number of years between the person's birthday and now
        /// </returns>
        public int NearestByDaysBirthdayAgeFromDob(DateTime dob, DateTime refDate)
        {
            int ret;

            // Get Today
            DateTime now = DateTime.Today;

            // Same MinValue fallback as the months method, but without truncation, so any time of
            // day stays in the difference.
            if (refDate != DateTime.MinValue)
            {
                now = refDate;
            }

            // Get Last Birthday
            DateTime lastBirthday = this.GetLastBirthdate(dob, now);

            // Get diff between Now and Last Birthday (in days)
            var nowDiff = now - lastBirthday;

            // if more than 182 days (6 months circa), use next birthday as age
            // otherwise, use last birthday as age
            if (nowDiff.Days <= 182)
            {
                // TimeSpan.Days drops any partial day, so 182 days and some hours still count as
                // 182. Example: dob 1990-08-15, reference 2024-02-12 is 181 days after 2023-08-15,
                // giving 33.
                ret = lastBirthday.Year - dob.Year;
            }
            else
            {
                // Reference 2024-02-14 is 183 days after 2023-08-15, so the coming birthday's age
                // 34 is used; near the midpoint this day threshold and the six-month rule of the
                // months method can give different ages.
                ret = lastBirthday.AddYears(1).Year - dob.Year;
            }

            return ret;
        }

        /// <summary>
        /// Number of years between the dob and today's date
        /// </summary>
        /// <param name="dob">
        /// The person's date of birth
        /// </param>
        /// <param name="refDate">
        /// Use this reference for the calculation
        /// </param>
        /// <returns>
        /// The number of years between 2 dates
        /// </returns>
        public int LastBirthdayAgeFromDob(DateTime dob, DateTime refDate)
        {
            // Get Today
            DateTime now = DateTime.Today;

            if (refDate != DateTime.MinValue)
            {
                now = refDate;
            }

            // Example: dob 1990-08-15 and reference 2024-03-01 give last birthday 2023-08-15 and
            // age 33; on 2024-08-15 itself the age is already 34.
            return this.GetLastBirthdate(dob, now).Year - dob.Year;
        }

        /// <summary>
        /// Get the age of the next birthday.
        /// </summary>
        /// <param name="dob">
        /// The date of birth of the person
        /// </param>
        /// <param name="refDate">
        /// Use this reference for the calculation
        /// </param>
        /// <returns>
        /// The age of the person on the next birthday
        /// </returns>
        public int NextBirthdayAgeFromDob(DateTime dob, DateTime refDate)
        {
            // Get Today
            DateTime now = DateTime.Today;

            // Always one more than LastBirthdayAgeFromDob for the same inputs, including on the
            // birthday itself: dob 1990-08-15 and reference 2024-08-15 give 35.
            if (refDate != DateTime.MinValue)
            {
                now = refDate;
            }

            // Get Last Birthday
            DateTime lastBirthday = this.GetLastBirthdate(dob, now);

            // Get age of next birthday
            return lastBirthday.AddYears(1).Year - dob.Year;
        }

        /// <summary>
        /// The age of the person on the December 31st correspond to the reference date
        /// </summary>
        /// <param name="dob">
        /// The date of birth of the person
        /// </param>
        /// <param name="refDate">
        /// The reference date on which to calculate the age
        /// </param>
        /// <returns>
        /// Returns the age of the person on the 31st day of December the year corresponding to the reference date
        /// </returns>
        public int AgeOn31December(DateTime dob, DateTime refDate)
        {
            // Get Today
            DateTime now = DateTime.Today;
            // Moving the reference to 31 December of its year before the MinValue test means the
            // test never fails, so now is always that 31 December and today is not used.
            refDate = new DateTime(refDate.Year, 12, 31);

            if (refDate != DateTime.MinValue)
            {
                now = refDate;
            }

            // Any other calculation is wrong
            int age = now.Year - dob.Year;

            // Go back to the year the person was when you celebrated his last birthday
            if (now.Month < dob.Month || ((now.Month == dob.Month) && (now.Day < dob.Day)))
                age--;

            // The result is the age reached by the end of the reference year, e.g. reference
            // 2024-05-01 and dob 1990-08-15 give 34.
            return age;
        }

        /// <summary>
        /// Get the actual age of a person
        /// </summary>
        /// <param name="dob">
        /// The date of birth
        /// </param>
        /// <param name="refDate">
        /// Use this reference for the calculation
        /// </param>
        /// <returns>
        /// The number of year between the date of birth and the current date
        /// </returns>
        public int GetActualAge(DateTime dob, DateTime refDate)
        {
            // this code is to simply calculate the exact whole number age on any given day
            // from an item's date of birth (d_o_b) ie. from just a date
            int age = refDate.Year - dob.Year;

            // (which gives a whole number, however, if the birthday has not occurred yet this year, then the age result will be one too high; this is counteracted by subtracting one when the birthday has not yet occurred this year) 
            if (refDate < dob.AddYears(age))
            {
                // Unlike the other methods there is no MinValue fallback. Example: dob 1990-08-15,
                // reference 2024-03-01: 34 at first, and 2024-03-01 precedes 2024-08-15, so 33. A
                // 29 February birth counts as reached on 28 February in non-leap years because
                // AddYears clamps the day.
                age--; // is your birthday yet to come this year, 
                       //else if has been or is today then your age is already correct from the above.
            }

            return age;
        }

        /// <summary>
        /// True when the latest birthday on or before endDate is no earlier than startDate, both
        /// ends inclusive. Example: dob 1990-08-15, start 2024-03-01, end 2024-09-01: last birthday
        /// 2024-08-15 is 17 days before the end, within the 184-day span, so true. If startDate is
        /// after endDate the span is negative and the result is false.
        /// </summary>
        public bool BirthdayIncludedBetween(DateTime birthDate, DateTime startDate, DateTime endDate)
        {
            DateTime lastBirthday = this.GetLastBirthdate(birthDate, endDate);
            TimeSpan daysBetween = endDate - lastBirthday;
            TimeSpan totalDaysBetween = endDate - startDate;

            return daysBetween.TotalDays <= totalDaysBetween.TotalDays;
        }
    }
}
