using System;
using FendeVan.Core.Models.Constants;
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
    }
}
