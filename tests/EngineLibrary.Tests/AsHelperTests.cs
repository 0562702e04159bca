/*
 * Pins AsHelper's date, number, text and list helpers with small inputs whose results are worked
 * out by hand. xUnit makes a new instance of the test class for each test, so each test has its
 * own AsHelper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FendeVan.Engine.Library.Helpers;
using Xunit;

namespace EngineLibrary.Tests
{
    public class AsHelperTests
    {
        private readonly AsHelper asHelper = new AsHelper();

        /// <summary>
        /// Only whole anniversaries count: the day before the anniversary gives 43, and on the day
        /// it gives 44. Reversed dates count negative, −3 here, because the fourth anniversary back
        /// is one day short. A February 29 start reaches its anniversary on February 28 of a common
        /// year.
        /// </summary>
        [Theory]
        [InlineData("1980-06-15", "2024-06-14", 43)]
        [InlineData("1980-06-15", "2024-06-15", 44)]
        [InlineData("2024-06-15", "2020-06-16", -3)]
        [InlineData("1980-02-29", "2023-02-28", 43)]
        public void DurationOf_counts_completed_anniversaries(string start, string end, int expected)
        {
            Assert.Equal(expected, asHelper.DurationOf(DateTime.Parse(start), DateTime.Parse(end)));
        }

        /// <summary>
        /// This is truncation, not rounding, so −2.349 gives −2.34 rather than −2.35. In doubles
        /// 0.29 × 100 is just under 29, so the 0.29 case checks that it is not cut to 0.28.
        /// </summary>
        [Theory]
        [InlineData(2.349, 2, 2.34)]
        [InlineData(-2.349, 2, -2.34)]
        [InlineData(0.29, 2, 0.29)]
        [InlineData(1234.5678, 0, 1234)]
        public void TruncateNumber_cuts_toward_zero(double value, int precision, double expected)
        {
            Assert.Equal(expected, asHelper.TruncateNumber(value, precision));
        }

        [Fact]
        public void Text_helpers_stay_within_the_text()
        {
            Assert.Equal("[1", asHelper.Left("[1,2]", 2));
            // A count past the end returns the whole text instead of throwing.
            Assert.Equal("[1,2]", asHelper.Left("[1,2]", 9));
            Assert.Equal("2]", asHelper.Right("[1,2]", 2));
            Assert.Equal("2]", asHelper.RemoveLeft("[1,2]", 3));
            // Removing more characters than the text has leaves an empty string, and null text has
            // length 0.
            Assert.Equal("", asHelper.RemoveLeft("2]", 3));
            Assert.Equal(0, asHelper.StringLength(null));
            // Moving February 29 into a common year gives February 28.
            Assert.Equal(new DateTime(2023, 2, 28), asHelper.ReplaceYear(new DateTime(1980, 2, 29), 2023));
        }

        [Fact]
        public void List_helpers()
        {
            var monthly = new List<double?>();
            for (int i = 0; i < 25; i++) monthly.Add(i);
            // Takes every 12th element from index 0: of 25 monthly values, indexes 0, 12 and 24.
            Assert.Equal(new double?[] { 0, 12, 24 }, asHelper.Stride(monthly, 12));

            // The null list is skipped, and the shortest of the others, 2, is returned.
            Assert.Equal(2, asHelper.GetMinLength(new List<int> { 1, 2, 3 }, null, new ArrayList { 1, 2 }));

            List<string> guids = null;
            // A null list is created on the first append; a single object is added as one item, a
            // list item by item.
            asHelper.AppendTo(ref guids, (object)"a");
            asHelper.AppendTo(ref guids, new List<string> { "b", "c" });
            Assert.Equal(new[] { "a", "b", "c" }, guids);
            Assert.Equal(2, asHelper.IndexOf(guids, "c"));

            var nested = new List<object> { "x", new List<double?> { 1.5, 2.5 } };
            // The index path steps into nested lists: item 1 is the list, and its item 1 is 2.5. A
            // path that goes through a non-list item, the string x, gives null.
            Assert.Equal(2.5, asHelper.ItemAtIndex(nested, new[] { 1, 1 }));
            Assert.Null(asHelper.ItemAtIndex(nested, new[] { 0, 1 }));

            // The clone is independent, so changing it leaves monthly unchanged.
            var clone = asHelper.DeepClone(monthly);
            clone[0] = 99;
            Assert.Equal(0, monthly[0]);
        }
    }
}
