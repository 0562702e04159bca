/*
 * Computes a whole-number age from a birth date to a measuring date that an age type code selects.
 * The birth date's month and day are moved into the current date's year. The sign of
 * AsHelper.DaysDiffOf then picks that anniversary and the one a year before or after it as a lower
 * and upper pair. The type code chooses the measuring date: one of those two anniversaries, one of
 * two fixed dates in the current year, or the current date itself. AsHelper.DurationOf counts the
 * years to that date, except under code 01, which counts years by month arithmetic and rounds up
 * past six months.
 */
using System;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    /// <summary>
    /// This function computes an age based on existing business rules.
    /// </summary>
    public static class Function_CalculateAge
    {
        /// <summary>
        /// Resolved once from the shared Ninject kernel when the class is first used and reused by
        /// every call; all conversions and date arithmetic below go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Compute the age as of the passed birthdate and using the logic of the
        /// passed age type code.
        /// </summary>
        /// <param name="illusCtx">Illustration context.</param>
        /// <param name="BirthDate">BirthDate.</param>
        /// <param name="CurrentDate">CurrentDate.</param>
        /// <param name="AgeCalculationTypeCode">AgeCalculationTypeCode.</param>
        /// <returns>System.Int32.</returns>
        public static int Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Nullable<System.DateTime> BirthDate, System.Nullable<System.DateTime> CurrentDate, string AgeCalculationTypeCode)
        {
            double Double_Max = AsHelper.ToDouble(999999999999L);
            int Integer_One = AsHelper.ToInt(1);
            double Double_One = AsHelper.ToDouble(1);
            double Double_Zero = AsHelper.ToDouble(0);
            int Integer_Zero = AsHelper.ToInt(0);
            int Integer_NegOne = AsHelper.ToInt(-1);
            double Double_NegOne = AsHelper.ToDouble(-1);
            string String_CHECKED = "CHECKED";
            string String_UNCHECKED = "UNCHECKED";
            bool Boolean_True = AsHelper.ToBool(true);
            bool Boolean_False = AsHelper.ToBool(false);
            string String_LookUp01 = "01";
            string String_LookUp00 = "00";
            int Integer_OneZeroZeroZero = AsHelper.ToInt(1);
            int Integer_ZeroZeroZero = AsHelper.ToInt(0);
            string String_NotApplicable = "NA";
            double Double_Pi = AsHelper.ToDouble(3.141592);
            int Integer_Two = AsHelper.ToInt(2);
            System.Nullable<System.DateTime> DatetimeNullable_AgeDateAtBirthday = new System.Nullable<System.DateTime>(DateTime.MinValue);
            System.Nullable<System.DateTime> DatetimeNullable_SemiAnnualThresholdDate = new System.Nullable<System.DateTime>(DateTime.MinValue);
            System.Nullable<System.DateTime> DatetimeNullable_SemiAnnualPlusOneDate = new System.Nullable<System.DateTime>(DateTime.MinValue);
            System.Nullable<System.DateTime> DatetimeNullable_PlacementDate = new System.Nullable<System.DateTime>(DateTime.MinValue);
            System.Int32 Int_CalculatedYear = AsHelper.ToInt(0);
            System.Nullable<System.DateTime> DatetimeNullable_LatePolicyAnniversaryDateBelow = new System.Nullable<System.DateTime>(DateTime.MinValue);
            System.Int32 Int_DaysFromLatePolicyAnniversary = AsHelper.ToInt(0);
            System.Int32 Int_AgeCalculation = AsHelper.ToInt(0);
            System.Nullable<System.DateTime> DatetimeNullable_EarlyPolicyAnniversaryDateAbove = new System.Nullable<System.DateTime>(DateTime.MinValue);
            System.Int32 Int_AgeAsOfToday = AsHelper.ToInt(0);
            System.Int32 Int_AgeAsOfBirthDate = AsHelper.ToInt(0);
            System.Int32 Int_YearDifference = AsHelper.ToInt(0);
            System.Int32 Int_BirthDateMonth = AsHelper.ToInt(0);
            System.Int32 Int_CurrentDateMonth = AsHelper.ToInt(0);
            System.Int32 Int_BirthDateDay = AsHelper.ToInt(0);
            System.Int32 Int_CurrentDateDay = AsHelper.ToInt(0);
            System.Int32 Int_DateDifference = AsHelper.ToInt(0);
            System.Int32 Int_DayDifference = AsHelper.ToInt(0);
            // The five type codes compared below. C# string == is an ordinal, case-sensitive
            // comparison, so a null or unmatched code enters no branch.
            string String_LookUp01_1 = "01";
            string String_LookUp01_2 = "02";
            string String_LookUp01_3 = "03";
            string String_LookUp01_4 = "04";
            string String_LookUp01_5 = "05";
            int Integer_Zero_2 = AsHelper.ToInt(0);
            int Integer_Eleven = AsHelper.ToInt(11);
            // Default measuring date; it stays the current date unless one of the codes 02 to 05
            // replaces it.
            DatetimeNullable_AgeDateAtBirthday = CurrentDate;
            // Both threshold dates keep the current date's year and take only a fixed month and
            // day through ReplaceMonth and ReplaceDayOfMonth, so they change only when the current
            // year changes.
            DatetimeNullable_SemiAnnualThresholdDate = AsHelper.ReplaceMonth(CurrentDate, Integer_Zero_2);
            DatetimeNullable_SemiAnnualThresholdDate = AsHelper.ReplaceDayOfMonth(DatetimeNullable_SemiAnnualThresholdDate, 1);
            DatetimeNullable_SemiAnnualPlusOneDate = AsHelper.ReplaceMonth(CurrentDate, Integer_Eleven);
            DatetimeNullable_SemiAnnualPlusOneDate = AsHelper.ReplaceDayOfMonth(DatetimeNullable_SemiAnnualPlusOneDate, 31);
            Int_CalculatedYear = AsHelper.YearOf(CurrentDate);
            // The birth date's month and day in the current year. Its day difference from the
            // current date decides which two anniversaries bound the current date.
            DatetimeNullable_PlacementDate = AsHelper.ReplaceYear(BirthDate, Int_CalculatedYear);
            Int_DaysFromLatePolicyAnniversary = AsHelper.DaysDiffOf(DatetimeNullable_PlacementDate, CurrentDate);
            Int_AgeCalculation = AsHelper.DurationOf(BirthDate, CurrentDate);
            // The two conditions are exact opposites, so exactly one block runs. For a day count
            // of zero or more, this year's anniversary is the lower date and next year's is the
            // upper. For a negative count, this year's is the upper and last year's is the lower.
            if (!(Int_DaysFromLatePolicyAnniversary < Integer_Zero))
            {
                DatetimeNullable_LatePolicyAnniversaryDateBelow = DatetimeNullable_PlacementDate;
                DatetimeNullable_EarlyPolicyAnniversaryDateAbove = AsHelper.YearsAdd(DatetimeNullable_PlacementDate, Integer_One);
            }

            if (Int_DaysFromLatePolicyAnniversary < Integer_Zero)
            {
                DatetimeNullable_EarlyPolicyAnniversaryDateAbove = DatetimeNullable_PlacementDate;
                DatetimeNullable_LatePolicyAnniversaryDateBelow = AsHelper.YearsAdd(DatetimeNullable_PlacementDate, Integer_NegOne);
            }

            // Each code picks the date that age is measured to: 02 the last birthday, 03 the next
            // birthday, 05 and 04 the two threshold dates. Any other code keeps the current
            // date.
            if (AgeCalculationTypeCode == String_LookUp01_2)
            {
                DatetimeNullable_AgeDateAtBirthday = DatetimeNullable_LatePolicyAnniversaryDateBelow;
            }

            if (AgeCalculationTypeCode == String_LookUp01_3)
            {
                DatetimeNullable_AgeDateAtBirthday = DatetimeNullable_EarlyPolicyAnniversaryDateAbove;
            }

            if (AgeCalculationTypeCode == String_LookUp01_5)
            {
                DatetimeNullable_AgeDateAtBirthday = DatetimeNullable_SemiAnnualThresholdDate;
            }

            if (AgeCalculationTypeCode == String_LookUp01_4)
            {
                DatetimeNullable_AgeDateAtBirthday = DatetimeNullable_SemiAnnualPlusOneDate;
            }

            // Years from birth to the chosen measuring date. For code 01 this value is replaced
            // below.
            Int_AgeCalculation = AsHelper.DurationOf(BirthDate, DatetimeNullable_AgeDateAtBirthday);
            // Code 01 counts from the year, month and day parts alone. Born 15 March 1980 with
            // current date 20 January 2020: the year difference is 40, and the month difference of
            // -2 becomes 10 with the years dropping to 39. Because 10 exceeds 6, the age is 40.
            if (AgeCalculationTypeCode == String_LookUp01_1)
            {
                Int_AgeAsOfToday = AsHelper.YearOf(CurrentDate);
                Int_AgeAsOfBirthDate = AsHelper.YearOf(BirthDate);
                // The year difference is floored at zero before the month borrow below adjusts it.
                Int_YearDifference = AsHelper.MaxOf(Integer_Zero, Int_AgeAsOfToday - Int_AgeAsOfBirthDate);
                Int_BirthDateMonth = AsHelper.MonthOf(BirthDate);
                Int_CurrentDateMonth = AsHelper.MonthOf(CurrentDate);
                Int_DateDifference = Int_CurrentDateMonth - Int_BirthDateMonth;
                if (Int_DateDifference < Integer_Zero)
                {
                    Int_DateDifference = Int_DateDifference + 12;
                    Int_YearDifference = Int_YearDifference - 1;
                }

                Int_BirthDateDay = AsHelper.DayOf(BirthDate);
                Int_CurrentDateDay = AsHelper.DayOf(CurrentDate);
                Int_DayDifference = Int_CurrentDateDay - Int_BirthDateDay;
                // The day difference matters only at exactly six months. From 15 March, 20
                // September rounds up (day difference +5) but 10 September does not (-5). At seven
                // or more months the age rounds up whatever the days.
                if (Int_DateDifference > 6 || Int_DateDifference == 6 && Int_DayDifference > Integer_Zero)
                {
                    Int_YearDifference = Int_YearDifference + Integer_One;
                }

                Int_AgeCalculation = Int_YearDifference;
            }

            return Int_AgeCalculation;
        }

    }
}
