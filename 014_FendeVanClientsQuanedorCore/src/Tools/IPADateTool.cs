/*
 * Computes whole-year ages from a date of birth under several calculation methods, plus related
 * birthday and date-of-birth helpers. GetAge dispatches on AgeCalculationMethod. Most methods find
 * the last birthday on or before the reference date with GetLastBirthdate and derive the age from
 * its year. The nearest-by-months case instead calls a remote age service resolved lazily from the
 * Ninject kernel. Three methods treat DateTime.MinValue as a request to use today's date from
 * DateTimeIPA.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Client.Interface.Services;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using Ninject;
using System;

namespace FendeVan.Clients.Quanedor.Core.Tools
{
    public class IPADateTool : IDateTool
    {
        private readonly IKernel _kernel;
        /// <summary>
        /// Holds the cached IAge instance; it stays null until ServiceAge is first read.
        /// </summary>
        private IAge _serviceAge;

        public IPADateTool(IKernel kernel)
        {
            _kernel = kernel;
        }

        /// <summary>
        /// Resolves IAge from the kernel on first access only, so the tool can be built before that
        /// binding is needed; in this class only NearestByMonthsBirthdayAgeFromDob uses it.
        /// </summary>
        public IAge ServiceAge
        {
            get
            {
                if (_serviceAge == null)
                {
                    _serviceAge = _kernel.Get<IAge>();
                }

                return _serviceAge;
            }
        }

        /// <summary>
        /// The reference is the current moment from DateTimeIPA.Now, with time of day, while
        /// DobFromAge uses Today.
        /// </summary>
        public int GetAge(AgeCalculationMethod ageMethod, DateTime dob)
        {
            return GetAge(ageMethod, dob, DateTimeIPA.Now);
        }

        public int GetAge(AgeCalculationMethod ageMethod, DateTime dob, DateTime refDate)
        {
            int age;
            switch (ageMethod)
            {
                case AgeCalculationMethod.AgeLastBirthday:
                    age = LastBirthdayAgeFromDob(dob, refDate);
                    break;
                case AgeCalculationMethod.AgeNearestInDays:
                    age = NearestByDaysBirthdayAgeFromDob(dob, refDate);
                    break;
                case AgeCalculationMethod.AgeNearestInMonths:
                    age = NearestByMonthsBirthdayAgeFromDob(dob, refDate);
                    break;
                case AgeCalculationMethod.AgeNextBirthday:
                    age = NextBirthdayAgeFromDob(dob, refDate);
                    break;

                case AgeCalculationMethod.AgeOnDecember31:
                    age = AgeOn31December(dob, refDate);
                    break;

                // Any value outside the five handled methods falls back to age at last birthday
                // instead of throwing. This includes the int.MaxValue that
                // Transcodeur.Convertir(string) returns for an unknown name.
                default:
                    return LastBirthdayAgeFromDob(dob, refDate);
            }

            return age;
        }

        public DateTime DobFromAge(int age)
        {
            return DobFromAge(age, DateTimeIPA.Today);
        }

        private DateTime DobFromAge(int age, DateTime refDate)
        {
            return refDate.AddYears(-age);
        }

        /// <summary>
        /// Moves dob into cmp's year, then steps back a year if that birthday has not arrived yet.
        /// Example: dob 2000-03-15 with cmp 2024-01-10 gives 2024-03-15, which is after cmp, so the
        /// result is 2023-03-15.
        /// </summary>
        public DateTime GetLastBirthdate(DateTime dob, DateTime cmp)
        {
            var lastBirthdate = dob.AddYears(cmp.Year - dob.Year);

            if (DateTime.Compare(cmp, lastBirthdate) < 0)
            {
                lastBirthdate = lastBirthdate.AddYears(-1);
            }

            return lastBirthdate;
        }

        /// <summary>
        /// Delegates to the remote age service and passes refDate through unchanged, so MinValue is
        /// not replaced with today here.
        /// </summary>
        public int NearestByMonthsBirthdayAgeFromDob(DateTime dob, DateTime refDate)
        {
            CalculerAgeRequete requete = new CalculerAgeRequete() { DateNaissance = dob, DateReference = refDate };
            return ServiceAge.CalculerAgePlusProcheAnniversaire(requete).Donnees.Age;
        }

        public int NearestByDaysBirthdayAgeFromDob(DateTime dob, DateTime refDate)
        {
            var age = 0;
            // A MinValue reference selects today's date.
            var currentDate = DateTimeIPA.Today;
            if (refDate != DateTime.MinValue)
                currentDate = refDate;
            var lastBirthdate = GetLastBirthdate(dob, currentDate);
            // More than 182 days past the last birthday rounds up to the next age. Example: dob
            // 1990-06-01 with reference 2024-12-15 gives last birthday 2024-06-01, 197 days
            // earlier, so 35; reference 2024-10-01 gives 122 days, so 34.
            if ((currentDate - lastBirthdate).Days > 182)
            {
                age = lastBirthdate.AddYears(1).Year - dob.Year;
            }
            else
            {
                age = lastBirthdate.Year - dob.Year;
            }

            return age;
        }

        public int LastBirthdayAgeFromDob(DateTime dob, DateTime refDate)
        {
            var currentDate = DateTimeIPA.Today;
            if (refDate != DateTime.MinValue)
                currentDate = refDate;
            var lastBirthdate = GetLastBirthdate(dob, currentDate);
            // The last birthday's year minus the birth year counts completed years. Example: dob
            // 1990-06-01 on 2024-05-31 gives last birthday 2023-06-01, so 33.
            return lastBirthdate.Year - dob.Year;
        }

        public int NextBirthdayAgeFromDob(DateTime dob, DateTime refDate)
        {
            var currentDate = DateTimeIPA.Today;
            if (refDate != DateTime.MinValue)
                currentDate = refDate;
            var lastBirthdate = GetLastBirthdate(dob, currentDate);
            // Gives one more than the last-birthday age, including on the birthday itself: dob
            // 1990-06-01 on 2024-06-01 gives 35.
            return lastBirthdate.AddYears(1).Year - dob.Year;
        }

        public int AgeOn31December(DateTime dob, DateTime refDate)
        {
            var currentDate = DateTimeIPA.Today;
            // Only the reference year matters once the date is moved to 31 December. Example: dob
            // 1990-06-01 with reference 2024-03-10 gives 34.
            refDate = new DateTime(refDate.Year, 12, 31);
            // After the assignment above refDate is never MinValue, so the reference year is always used.
            if (refDate != DateTime.MinValue)
                currentDate = refDate;
            int age = currentDate.Year - dob.Year;
            if (currentDate.Month < dob.Month || (currentDate.Month == dob.Month && currentDate.Day < dob.Day))
                age--;
            return age;
        }

        /// <summary>
        /// Counts completed years without the MinValue-to-today substitution used above. Example:
        /// dob 2000-03-15 with refDate 2024-03-14 starts at 24, but the birthday 2024-03-15 is
        /// after refDate, so the result is 23.
        /// </summary>
        public int GetActualAge(DateTime dob, DateTime refDate)
        {
            var age = refDate.Year - dob.Year;

            if (refDate < dob.AddYears(age))
            {
                age--;
            }

            return age;
        }

        /// <summary>
        /// True when the last birthday on or before endDate falls within startDate to endDate.
        /// </summary>
        public bool BirthdayIncludedBetween(DateTime birthDate, DateTime startDate, DateTime endDate)
        {
            var dob = birthDate.AddYears(endDate.Year - birthDate.Year);
            if (dob > endDate)
                dob = dob.AddYears(-1);

            // Compares day spans, so a birthday falling exactly on startDate counts. Example:
            // birth 1990-06-01 with range 2024-01-01 to 2024-03-31 gives last birthday 2023-06-01.
            // That is 304 days before the end against a 90-day range, so false.
            return (endDate - dob).TotalDays <= (endDate - startDate).TotalDays;
        }
    }
}
