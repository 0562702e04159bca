using System;
using FendeVan.Core.Models.Constants;
namespace FendeVan.Core.Tools.Interfaces
{
    /// <summary>
    /// Age and birthday helpers. Results depend on the age calculation method and the reference
    /// date, so the same date of birth can give different ages from one method to another.
    /// </summary>
    public interface IDateTool
    {
        /// <summary>
        /// Get age from date of birth based on reference system date
        /// </summary>
        /// <param name="ageMethod">Week to year conversion method</param>
        /// <param name="dob">Date of birth</param>
        /// <returns>Age</returns>
        int GetAge(AgeCalculationMethod ageMethod, DateTime dob);

        /// <summary>
        /// Age from date of birth based on reference date
        /// </summary>
        /// <param name="ageMethod">Week to year conversion method</param>
        /// <param name="dob">Date of Birth</param>
        /// <param name="refDate">Date from which age is calculate</param>
        /// <returns>Age</returns>
        int GetAge(AgeCalculationMethod ageMethod, DateTime dob, DateTime refDate);

        /// <summary>
        /// Create a date of birth from an age
        /// </summary>
        /// <param name="age">Age</param>
        /// <returns>Date of birth</returns>
        DateTime DobFromAge(int age);

        /// <summary>
        /// Get the last occurence of a birthday (could be today)
        /// </summary>
        /// <param name="dob">Date of Birth</param>
        /// <param name="cmp">Comparison date</param>
        /// <returns>Last birthdate</returns>
        DateTime GetLastBirthdate(DateTime dob, DateTime cmp);

        /// <summary>
        /// Age rounded to the nearest birthday, with the nearness judged in months.
        /// </summary>
        int NearestByMonthsBirthdayAgeFromDob(DateTime dob, DateTime refDate);

        /// <summary>
        /// Age rounded to the nearest birthday, with the nearness judged in days.
        /// </summary>
        int NearestByDaysBirthdayAgeFromDob(DateTime dob, DateTime refDate);

        /// <summary>
        /// Age reached at the most recent birthday on or before the reference date.
        /// </summary>
        int LastBirthdayAgeFromDob(DateTime dob, DateTime refDate);

        /// <summary>
        /// Age that will be reached at the next birthday after the reference date.
        /// </summary>
        int NextBirthdayAgeFromDob(DateTime dob, DateTime refDate);

        /// <summary>
        /// Age in completed years between the date of birth and the reference date.
        /// </summary>
        int GetActualAge(DateTime dob, DateTime refDate);

        /// <summary>
        /// Does a birthday lie between a start and end date
        /// </summary>
        /// <param name="birthDate">Birthday of person</param>
        /// <param name="startDate">Start date</param>
        /// <param name="endDate">End date</param>
        /// <returns>Yes/no</returns>
        bool BirthdayIncludedBetween(DateTime birthDate, DateTime startDate, DateTime endDate);
    }
}
