using System;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Tools;
using FendeVan.Core.Tools;
using Xunit;

namespace Core.Tests
{
    public class DateToolTests
    {
        // Born 15 June 1980, seen on 14 June 2020: the day before the 40th birthday.
        [Theory]
        [InlineData(AgeCalculationMethod.AgeLastBirthday, 39)]
        [InlineData(AgeCalculationMethod.AgeNextBirthday, 40)]
        [InlineData(AgeCalculationMethod.AgeNearestInDays, 40)]
        [InlineData(AgeCalculationMethod.AgeOnDecember31, 40)]
        public void GetAge_follows_the_calculation_method(AgeCalculationMethod method, int expectedAge)
        {
            var age = new DateTool().GetAge(method, new DateTime(1980, 6, 15), new DateTime(2020, 6, 14));

            Assert.Equal(expectedAge, age);
        }

        // Born 15 December 1980; the range is January to June 2024, the last birthday before its
        // end is 15 December 2023, outside the range.
        [Fact]
        public void Birthday_is_not_included_when_this_years_birthday_comes_after_the_end_date()
        {
            var included = new IPADateTool(null).BirthdayIncludedBetween(new DateTime(1980, 12, 15), new DateTime(2024, 1, 1), new DateTime(2024, 6, 30));

            Assert.False(included);
        }
    }
}
