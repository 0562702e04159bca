/*
 * Computes an integer age from BirthDate to CurrentDate under one of five rounding codes. Codes
 * "02" and "03" measure up to the two birthdays that bracket CurrentDate, chosen from the sign of
 * a day difference, and "04" and "05" measure up to the end and start of CurrentDate's year, all
 * through AsHelper.DurationOf. Code "01" instead takes the year difference and rounds it by
 * comparing months and days.
 */
using System;
using Ninject;
using Ninject.Parameters;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Linq.Expressions;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_CalculateAge
	{
		// Accessible properties
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static int Execute(
			IllustrationContext illusCtx, 
			DateTime? BirthDate, 
			DateTime? CurrentDate, 
			string AgeCalculationTypeCode
			)
		{
			// Zero declaration

			double NegativeInfinity = 0;
			int KilledProcess = 0;
			double One = 0;
			double Zero = 0;
			int ZeroIndex = 0;
			int NegativeOneIndex = 0;
			double NegativeOne = 0;
			string Checked = string.Empty;
			string Unchecked = string.Empty;
			bool IsChecked = false;
			bool IsUnchecked = false;
			string Code_01 = string.Empty;
			string Code_00 = string.Empty;
			int True = 0;
			int False = 0;
			string NA_sub = string.Empty;
			double Pi = 0;
			int DoubleFloatStringLengthWithDecimal = 0;
			string nearestBirthdayRoundingOption = string.Empty;
			string lastBirthdayRoundingOption = string.Empty;
			string nextBirthdayRoundingOption = string.Empty;
			string yearEndRoundingOption = string.Empty;
			string yearStartRoundingOption = string.Empty;
			int startMonth = 0;
			int endMonth = 0;
			DateTime? roundingDate = new DateTime(0);
			DateTime? jan01 = new DateTime(0);
			DateTime? dec31 = new DateTime(0);
			int CurrentYear = 0;
			DateTime? actualBirthDateInCurrentYear = new DateTime(0);
			int difference = 0;
			int age = 0;
			DateTime? roundingDateImmediatelyYounger = new DateTime(0);
			DateTime? roundingDateImmediatelyOlder = new DateTime(0);
			int BirthDateYear = 0;
			int BirthDateMonth = 0;
			int YearNow = 0;
			int MonthNow = 0;
			int MonthDifference = 0;
			int Age = 0;

			// Populate zero values

			NegativeInfinity = AsHelper.ToDouble(999999999999);
			KilledProcess = AsHelper.ToInt(1);
			One = AsHelper.ToDouble(1);
			Zero = AsHelper.ToDouble(0);
			ZeroIndex = AsHelper.ToInt(0);
			NegativeOneIndex = AsHelper.ToInt(-1);
			NegativeOne = AsHelper.ToDouble(-1);
			Checked = Convert.ToString("CHECKED");
			Unchecked = Convert.ToString("UNCHECKED");
			IsChecked = AsHelper.ToBool(true);
			IsUnchecked = AsHelper.ToBool(false);
			Code_01 = Convert.ToString("01");
			Code_00 = Convert.ToString("00");
			True = AsHelper.ToInt(1);
			False = AsHelper.ToInt(0);
			NA_sub = Convert.ToString("NA");
			Pi = AsHelper.ToDouble(3.141592);
			DoubleFloatStringLengthWithDecimal = AsHelper.ToInt(2);
			nearestBirthdayRoundingOption = Convert.ToString("01");
			lastBirthdayRoundingOption = Convert.ToString("02");
			nextBirthdayRoundingOption = Convert.ToString("03");
			yearEndRoundingOption = Convert.ToString("04");
			yearStartRoundingOption = Convert.ToString("05");
			startMonth = AsHelper.ToInt(0);
			endMonth = AsHelper.ToInt(11);

			// Initialize all values

			roundingDate = CurrentDate;
			// jan01 and dec31 keep CurrentDate's year and replace its month, then its day.
			jan01 = AsHelper.ReplaceMonth(CurrentDate, startMonth);
			jan01 = AsHelper.ReplaceDayOfMonth(jan01, 1);
			dec31 = AsHelper.ReplaceMonth(CurrentDate, endMonth);
			dec31 = AsHelper.ReplaceDayOfMonth(dec31, 31);
			CurrentYear = AsHelper.YearOf(CurrentDate);
			// The birthday is moved into CurrentDate's year, and difference is the day count
			// between it and CurrentDate as DaysDiffOf returns it; only its sign is used below.
			actualBirthDateInCurrentYear = AsHelper.ReplaceYear(BirthDate, CurrentYear);
			difference = AsHelper.DaysDiffOf(actualBirthDateInCurrentYear, CurrentDate);
			age = AsHelper.DurationOf(BirthDate, CurrentDate);

			// A non-negative difference makes this year's birthday the younger bound and next
			// year's the older; a negative one makes it the older bound and last year's the
			// younger. Exactly one of the two blocks runs.
			if (difference >= 0)
			{
				roundingDateImmediatelyYounger = actualBirthDateInCurrentYear;
				roundingDateImmediatelyOlder = AsHelper.YearsAdd(actualBirthDateInCurrentYear, 1);
			}

			if (difference < 0)
			{
				roundingDateImmediatelyOlder = actualBirthDateInCurrentYear;
				roundingDateImmediatelyYounger = AsHelper.YearsAdd(actualBirthDateInCurrentYear, -1);
			}

			// Codes are matched with ==, so matching is exact and case-sensitive, and at most one
			// of these blocks applies.
			if (AgeCalculationTypeCode == lastBirthdayRoundingOption)
			{
				roundingDate = roundingDateImmediatelyYounger;
			}

			if (AgeCalculationTypeCode == nextBirthdayRoundingOption)
			{
				roundingDate = roundingDateImmediatelyOlder;
			}

			if (AgeCalculationTypeCode == yearStartRoundingOption)
			{
				roundingDate = jan01;
			}

			if (AgeCalculationTypeCode == yearEndRoundingOption)
			{
				roundingDate = dec31;
			}

			// An unknown code leaves the rounding date at CurrentDate, which makes the age the
			// duration from birth to CurrentDate.
			age = AsHelper.DurationOf(BirthDate, roundingDate);

			// Code "01" overwrites the age just computed; for this code roundingDate was still
			// CurrentDate.
			if (AgeCalculationTypeCode == nearestBirthdayRoundingOption)
			{
				// Calculate age = Year(Illustration.CalculationDate) - Year(insured.BirthDt)... then adjust for months
				YearNow = AsHelper.YearOf(CurrentDate);
				BirthDateYear = AsHelper.YearOf(BirthDate);
				// MaxOf keeps the year difference from going below zero before the month
				// adjustment.
				Age = AsHelper.MaxOf(ZeroIndex, YearNow - BirthDateYear);
	
				// Now adjust for months: IF That > 6 months difference THEN Add 1 to years since birthday years.
				BirthDateMonth = AsHelper.MonthOf(BirthDate);
				MonthNow = AsHelper.MonthOf(CurrentDate);
				MonthDifference = MonthNow - BirthDateMonth;

				// A birth month later in the year borrows 12 months from the year count. Example:
				// years 44 apart, birth month 11 and current month 5 give MonthDifference -6,
				// which becomes 6, and Age 43.
				if (MonthDifference < Zero)
				{
					MonthDifference = MonthDifference + 12;
					Age = Age - 1;
				}

				int BirthDateDayOfMonth = AsHelper.DayOf(BirthDate);
				int CurrentDayOfMonth = AsHelper.DayOf(CurrentDate);
				int DayDifference = CurrentDayOfMonth - BirthDateDayOfMonth;

				// More than six months past, or exactly six with the current day after the birth
				// day, rounds up. Continuing the example with birth day 10 and current day 20,
				// DayDifference 10 gives Age 44; on equal days it would stay 43.
				if (MonthDifference > 6 || (MonthDifference == 6 && DayDifference > 0))
				{
					Age = Age + 1;
				}

				age = Age;
			}

			return age;
		}
	}
}
