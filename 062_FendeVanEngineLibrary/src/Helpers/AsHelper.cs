/*
 * Converts between text, numbers, booleans and dates, does rounding and date arithmetic, and
 * reads, writes and reshapes lists and dictionaries. The converters are lenient in mixed ways: the
 * TryParse and Convert-based ones give 0 or null, while the Parse-based ones throw. Null dates
 * become DateTime.MinValue, null or throw, depending on the method. Many pairs such as
 * ToText/ToString and ToInteger/ToInt only forward to one another. The one field is a read-only
 * table used by Round, so an instance keeps no changing state between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.Engine.Library.Helpers
{
    public class AsHelper : IAsHelper
    {
        #region Private fields
        /// <summary>
        /// Index i holds 10 to the power i and is read as roundingFactor[precision], so it covers
        /// precisions 0 to 4 only; a negative precision fails on this lookup with
        /// IndexOutOfRangeException.
        /// </summary>
        private readonly double[] roundingFactor = { 1.0, 10.0, 100.0, 1000.0, 10000.0 };
        #endregion

        #region Interface implementation
        public string ToText(int v)
        {
            return ToString(v);
        }

        public string ToString(int v)
        {
            return v.ToString();
        }

        public string ToText(string v)
        {
            return ToString(v);
        }

        public string ToString(string v)
        {
            return v;
        }

        public string ToText(double v)
        {
            return ToString(v);
        }

        public string ToString(double v)
        {
            // Formats with the current culture, so the decimal separator may be a comma;
            // ToDecimal(string) parses back under the same culture.
            return v.ToString();
        }

        public string ToText(double? v)
        {
            return ToString(v);
        }

        public string ToString(double? v)
        {
            // A null value prints as "0", the default of double.
            return v.GetValueOrDefault().ToString();
        }

        public string ToText(DateTime? date)
        {
            return ToString(date);
        }

        public string ToString(DateTime? date)
        {
            // A null date throws here, while ToString(object) returns null for a null argument.
            if (date == null)
            {
                throw new ArgumentNullException("date", "Function ToString(): date is null.");
            }

            // In a custom format "/" is the culture's date separator, so under the invariant
            // culture a date in March, day 5, prints as "03/05/" followed by the four-digit year.
            return date.Value.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// "True" or "False", which ToBool reads back.
        /// </summary>
        public string ToText(bool v)
        {
            return v.ToString();
        }

        /// <summary>
        /// A date prints as ToString(DateTime?) does; null stays null, as in ToString(string).
        /// </summary>
        public string ToString(object v)
        {
            if (v is DateTime)
            {
                return ToString((DateTime?)v);
            }

            return v == null ? null : v.ToString();
        }

        public double Pow(double x, double y)
        {
            return Math.Pow(x, y);
        }

        public double ToDecimal(string s)
        {
            return double.Parse(s);
        }

        public bool ToBool(string s)
        {
            // bool.Parse accepts "true" or "false" in any case with surrounding white space and
            // throws FormatException on anything else.
            return bool.Parse(s);
        }

        public bool ToBool(bool b)
        {
            return b;
        }

        public bool ToBool(object b)
        {
            // A null argument throws NullReferenceException; a boxed bool round-trips through
            // "True" or "False".
            return bool.Parse(b.ToString());
        }

        public double ToDecimal(int i)
        {
            return i;
        }

        public double ToDouble(string s)
        {
            double rate;
            // When parsing fails, TryParse leaves rate at 0, so "abc", "" and null all give 0, the
            // same as "0".
            double.TryParse(s, out rate);
            return rate;
        }

        public double ToDouble(object s)
        {
            try
            {
                return Convert.ToDouble(s);
            }
            catch
            {
                return 0;
            }
        }

        public double ToDecimal(double d)
        {
            return d;
        }

        public int ToInt(string s)
        {
            int rate;
            // Only whole-number text parses, so "12.5" gives 0, not 12.
            int.TryParse(s, out rate);
            return rate;
        }

        public int ToInteger(object s)
        {
            // The argument is typed object, so this binds to ToInt(object) and its Convert-based
            // rounding.
            return ToInt(s);
        }

        public int ToInt(object s)
        {
            try
            {
                // Convert.ToInt32 rounds a boxed double to the nearest even integer: 2.5 gives 2
                // and 3.5 gives 4, unlike ToInt(double), which cuts 3.5 to 3. Text such as "2.5"
                // fails to convert and gives 0.
                return Convert.ToInt32(s);
            }
            catch
            {
                return 0;
            }
        }

        public int ToInteger(int i)
        {
            return ToInt(i);
        }

        public int ToInt(int i)
        {
            return i;
        }

        public int ToInteger(double d)
        {
            return ToInt(d);
        }

        public int ToInt(double d)
        {
            // The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
            return (int)d;
        }

        public DateTime? ToDate(string dateString)
        {
            // Only null and "" give null; a white-space string reaches TryParse, fails and throws.
            if (string.IsNullOrEmpty(dateString))
            {
                return null;
            }

            DateTime date;
            // TryParse reads the text under the current culture.
            if (!DateTime.TryParse(dateString, out date))
            {
                throw new ArgumentException("Function ToDate(): parse Date failed for date '" + dateString + "'");
            }

            return date;
        }

        public DateTime? ToDate(object dateObj)
        {
            if (dateObj == null)
            {
                return null;
            }

            // A boxed DateTime is unboxed directly rather than parsed from text, which would drop
            // fractions of a second.
            if (dateObj is DateTime)
            {
                return (DateTime)dateObj;
            }

            return ToDate(dateObj.ToString());
        }

        public double MinOf(double x, double y)
        {
            return Math.Min(x, y);
        }

        public int MinOf(int x, int y)
        {
            return Math.Min(x, y);
        }

        public double MaxOf(double x, double y)
        {
            return Math.Max(x, y);
        }

        public int MaxOf(int x, int y)
        {
            return Math.Max(x, y);
        }

        public int MaxOf(int? x, int? y)
        {
            // A null counts as 0, so MaxOf(null, -3) gives 0.
            return Math.Max(x.GetValueOrDefault(), y.GetValueOrDefault());
        }

        public double AbsDiffOf(double x, double y)
        {
            return Math.Abs(x - y);
        }

        public double AbsOf(double x, double y)
        {
            return Math.Abs(x - y);
        }

        public double AbsOf(double x)
        {
            return Math.Abs(x);
        }

        public bool IsEmpty(string v)
        {
            return string.IsNullOrEmpty(v);
        }

        public bool IsEmpty(DateTime? date)
        {
            return date == null;
        }

        public bool IsEmpty(DateTime date)
        {
            // A DateTime that was never set holds its default, MinValue, so it counts as empty.
            return date == DateTime.MinValue;
        }

        public bool IsEmpty(IDictionary dict)
        {
            // A null dictionary throws NullReferenceException rather than counting as empty.
            return dict.Count == 0;
        }

        public bool IsEmpty(int value)
        {
            return value == 0;
        }

        public List<double> Round(List<double> value, int precision)
        {
            return
                value.Select(v => Round(v, precision))
                    .Select(rnd => rnd).ToList();
        }

        public List<double?> Round(List<double?> value, int precision)
        {
            // Each null element rounds as 0 through Round(double?, int), so the result holds no
            // nulls.
            return
                value.Select(v => Round(v, precision))
                    .Select(rnd => (double?) rnd).ToList();
        }

        public double Round(double? value, int precision)
        {
            try
            {
                // A null value is rounded as 0.
                return Round(value.GetValueOrDefault(), precision);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public double Round(double value, int precision)
        {
            // Above 4 places Math.Round uses its default rounding to even, while 0 to 4 places
            // round half away from zero through decimal. For example, 0.125 at 2 places gives 0.13
            // here.
            if (precision > 4)
            {
                return Math.Round(value, precision);
            }

            decimal factor = (decimal)roundingFactor[precision];
            // Casting a double to decimal keeps at most 15 significant digits, so 2.675, held in
            // binary as slightly less, becomes exactly 2.675 and rounds to 2.68. NaN, infinity or
            // values beyond the decimal range throw OverflowException.
            decimal decimalValue = (decimal)value;
            decimal rounded = Math.Round(factor * decimalValue / factor, precision, MidpointRounding.AwayFromZero);

            return Convert.ToDouble(rounded);
        }

        /// <summary>
        /// A precision held in a double is truncated to whole decimal places.
        /// </summary>
        public double Round(double value, double precision)
        {
            return Round(value, ToInt(precision));
        }

        public DateTime? ConvertToDateTime(object value)
        {
            if (value == null)
            {
                return null;
            }

            // Only an empty string gives null; a white-space string goes on to Convert.ToDateTime
            // and throws FormatException.
            if (value is string && string.IsNullOrEmpty((string) value))
            {
                return null;
            }

            // A value that is neither text nor a date, such as an int, throws
            // InvalidCastException.
            return Convert.ToDateTime(value);
        }

        public int YearOf(DateTime? startDate)
        {
            if (startDate == null)
            {
                // This exception names no parameter, unlike the other null checks here.
                throw new ArgumentNullException();
            }

            return startDate.Value.Year;
        }

        public DateTime? YearsAdd(DateTime? date, int year)
        {
            if (date == null)
            {
                return null;
            }

            // AddYears moves 29 February to 28 February in a year that has none, and throws
            // ArgumentOutOfRangeException past year 9999.
            return date.Value.AddYears(year);
        }

        public DateTime? MonthsAdd(DateTime? date, int months)
        {
            if (date == null)
            {
                return null;
            }

            // AddMonths clamps the day to the end of the target month, so 31 January plus one
            // month gives the last day of February.
            return date.Value.AddMonths(months);
        }

        public DateTime? MonthAdd(DateTime? date)
        {
            return MonthsAdd(date, 1);
        }

        public DateTime? DaysAdd(DateTime? date, int days)
        {
            if (date == null)
            {
                return null;
            }

            return date.Value.AddDays(days);
        }

        public int DaysDiffOf(DateTime? startDate, DateTime? endDate)
        {
            if (startDate == null || endDate == null)
            {
                // int.MaxValue stands for a missing date. No real difference reaches it, since the
                // whole DateTime range spans about 3.65 million days.
                return int.MaxValue;
            }

            // Days counts whole days and drops the time of day: 18:00 to 06:00 the next day gives
            // 0. An end before the start gives a negative number.
            return endDate.Value.Subtract(startDate.Value).Days;
        }

        public int CalendarYearsDiffOf(DateTime? startDate, DateTime? endDate)
        {
            return YearsDiffOf(startDate, endDate);
        }

        public int ANBAgeOf(DateTime? startDate, DateTime? endDate)
        {
            return YearsDiffOf(startDate, endDate);
        }

        public int YearsDiffOf(DateTime? startDate, DateTime? endDate)
        {
            // Counts complete 365-day blocks, with null read as DateTime.MinValue. Leap days make
            // this drift from calendar years: 3650 days gives 10 even though the span falls a few
            // days short of ten calendar years, where DurationOf would give 9.
            return endDate.GetValueOrDefault().Subtract(startDate.GetValueOrDefault()).Days / 365;
        }

        public int YearsDiffOf(object startDate, object endDate)
        {
            if (startDate == null)
            {
                throw new ArgumentNullException("startDate", "Function YearsDiffOf(): startDate is null.");
            }

            if (endDate == null)
            {
                throw new ArgumentNullException("endDate", "Function YearsDiffOf(): endDate is null.");
            }

            // Both values go through text and DateTime.Parse under the current culture, so a boxed
            // DateTime loses fractions of a second and unparseable text throws FormatException.
            DateTime start = DateTime.Parse(startDate.ToString());
            return DateTime.Parse(endDate.ToString()).Subtract(start).Days / 365;
        }

        public DateTime ReplaceDayOfMonth(DateTime? date, int dayOfMonth)
        {
            if (date == null)
            {
                throw new ArgumentNullException("date", "Function ReplaceDayOfMonth(): date is null");
            }

            DateTime day = date.Value;
            // The time of day is dropped, and a day that the month lacks, such as 31 in April,
            // throws ArgumentOutOfRangeException.
            return new DateTime(day.Year, date.Value.Month, dayOfMonth);
        }

        public DateTime ReplaceMonth(DateTime? date, int month)
        {
            if (date == null)
            {
                throw new ArgumentNullException("date", "Function ReplaceMonth(): date is null");
            }

            DateTime day = date.Value;
            return new DateTime(day.Year, month + 1, date.Value.Day);
        }

        public DateTime? MaxDateOf(DateTime? d1, DateTime? d2)
        {
            if (d1 == null)
            {
                return d2;
            }

            if (d2 == null)
            {
                return d1;
            }

            int res = DateTime.Compare(d1.Value, d2.Value);

            // Compare looks only at ticks, so on a tie d2 is returned.
            return res > 0 ? d1 : d2;
        }

        public DateTime? MinDateOf(DateTime? d1, DateTime? d2)
        {
            if (d1 == null)
            {
                return d2;
            }

            if (d2 == null)
            {
                return d1;
            }

            int res = DateTime.Compare(d1.Value, d2.Value);

            // On a tie d1 is returned.
            return res > 0 ? d2 : d1;
        }

        public int DayOf(DateTime? date)
        {
            if (date == null)
            {
                throw new ArgumentNullException("date", "Function DayOf(): Date date is null");
            }

            return date.Value.Day;
        }

        public int MonthOf(DateTime? date)
        {
            if (date == null)
            {
                throw new ArgumentNullException("date", "Function MonthOf(): Date date is null");
            }

            return date.Value.Month;
        }

        public int FullMonthsDiffOf(DateTime? startDate, DateTime? endDate)
        {
            return MonthsDiffOf(startDate, endDate);
        }

        public int MonthsDiffOf(DateTime? startDate, DateTime? endDate)
        {
            // Counts calendar-month boundaries and ignores the day: the last day of one month to
            // the first day of the next gives 1. A null date counts as month 1 of year 1.
            return endDate.GetValueOrDefault().Month - startDate.GetValueOrDefault().Month +
                   12 * (endDate.GetValueOrDefault().Year - startDate.GetValueOrDefault().Year);
        }

        public double TableMult(string tableRate)
        {
            // Only the exact two-character codes below match, compared by ordinal string equality.
            // Any other value, including "1", " 01" or null, falls through to 0.0.
            if ("01".Equals(tableRate))
            {
                return 1.0;
            }
            if ("02".Equals(tableRate))
            {
                return 1.25;
            }
            if ("03".Equals(tableRate))
            {
                return 1.375;
            }
            if ("04".Equals(tableRate))
            {
                return 1.5;
            }
            if ("05".Equals(tableRate))
            {
                return 1.675;
            }
            if ("06".Equals(tableRate))
            {
                return 1.75;
            }
            if ("07".Equals(tableRate))
            {
                return 2.0;
            }
            if ("08".Equals(tableRate))
            {
                return 2.25;
            }
            if ("09".Equals(tableRate))
            {
                return 2.5;
            }
            if ("10".Equals(tableRate))
            {
                return 2.75;
            }
            if ("11".Equals(tableRate))
            {
                return 3.0;
            }
            if ("12".Equals(tableRate))
            {
                return 3.25;
            }
            if ("13".Equals(tableRate))
            {
                return 3.5;
            }
            if ("14".Equals(tableRate))
            {
                return 3.75;
            }
            if ("15".Equals(tableRate))
            {
                return 4.0;
            }
            if ("16".Equals(tableRate))
            {
                return 4.25;
            }
            if ("17".Equals(tableRate))
            {
                return 4.5;
            }
            if ("18".Equals(tableRate))
            {
                return 4.75;
            }
            if ("19".Equals(tableRate))
            {
                return 5.0;
            }

            return 0.0;
        }

        public bool IsNull(object o)
        {
            if (o is string)
            {
                // White-space text counts as null here, while IsNotNull checks only the reference,
                // so for "  " both IsNull and IsNotNull return true.
                return string.IsNullOrWhiteSpace((string)o);
            }
            return o == null;
        }

        public bool IsNotEmpty(object o)
        {
            // Same test as IsNotNull, so an empty string counts as not empty.
            return IsNotNull(o);
        }

        public bool IsNotNull(object o)
        {
            return o != null;
        }

        public object DeepClone(object source)
        {
            if (source == null)
            {
                return null;
            }

            if (source is ICloneable)
            {
                // The depth of the copy is whatever the type's Clone gives. An array is
                // ICloneable, and its Clone copies only the element references.
                return ((ICloneable)source).Clone();
            }

            var stream = new MemoryStream();
            // Every object in the graph must be [Serializable], or Serialize throws
            // SerializationException.
            var formatter = new BinaryFormatter();
            formatter.Serialize(stream, source);
            // The stream is rewound so that Deserialize reads from the bytes just written.
            stream.Position = 0;
            return formatter.Deserialize(stream);
        }

        public List<object> CastToObjectListGeneric<T>(object list)
        {
            // The cast needs exactly List<T>; any other runtime type throws InvalidCastException.
            var castedList = (List<T>)list;
            return castedList.Cast<object>().ToList();
        }

        public List<object> CastToObjectList(object list)
        {
            // T is taken from the first generic argument of the runtime type, so a List<int> binds
            // T to int. A non-generic object has no such argument and throws
            // IndexOutOfRangeException, and errors inside the call arrive wrapped in
            // TargetInvocationException.
            var method = typeof(AsHelper).GetMethod("CastToObjectListGeneric").MakeGenericMethod(list.GetType().GetGenericArguments()[0]);
            return (List<object>)method.Invoke(this, new[] { list });
        }

        public object GetProperty(object obj, string propertyName)
        {
            // The lookup ignores case and sees only public instance properties.
            PropertyInfo pProperty = obj.GetType().GetProperty(propertyName,
               BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

            if (pProperty != null)
            {
                return pProperty.GetValue(obj, null);
            }
            else
            {
                // Falls back to a public method named GetField called with the name. When the
                // object has none, pMethod is null, Invoke throws, and the catch returns "".
                MethodInfo pMethod = obj.GetType().GetMethod("GetField");

                try
                {
                    return pMethod.Invoke(obj, new[] { propertyName });
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        public object ItemAtIndex(Dictionary<string, object> dictionary, string index)
        {
            if (dictionary != null && index != null && dictionary.ContainsKey(index))
            {
                // A missing key, a null dictionary and a stored null all give null, so these cases
                // cannot be told apart.
                return dictionary[index];
            }

            return null;
        }

        public object ItemAtIndex(Dictionary<string, int> dictionary, string index)
        {
            if (dictionary != null && index != null && dictionary.ContainsKey(index))
            {
                // The int comes back boxed; a missing key gives null, not 0.
                return dictionary[index];
            }

            return null;
        }

        public object ItemAtIndex(Dictionary<string, string> dictionary, string index)
        {
            if (dictionary != null && index != null && dictionary.ContainsKey(index))
            {
                return dictionary[index];
            }

            return null;
        }
        public object ItemAtIndex(Dictionary<string, double> dictionary, string index)
        {
            if (dictionary != null && index != null && dictionary.ContainsKey(index))
            {
                return dictionary[index];
            }

            return null;
        }

        public object ItemAtIndex(IList list, int index)
        {
            // Only the upper bound is tested, so the list's own indexer decides what a negative
            // index does.
            if (list != null && index < list.Count)
            {
                return list[index];
            }

            return null;
        }

        /// <summary>
        /// The key is the index's text, so a number finds what CollectionSetValue stored under it.
        /// </summary>
        public object ItemAtIndex(IDictionary<string, object> dictionary, object index)
        {
            string key = index == null ? null : index.ToString();
            if (dictionary != null && key != null && dictionary.ContainsKey(key))
            {
                return dictionary[key];
            }

            return null;
        }

        public object ItemAtIndex(Dictionary<string, object> dictionary, int index)
        {
            // The int is looked up as its text, so 3 finds the key "3" that
            // CollectionSetValue(col, int, value) stores.
            return ItemAtIndex(dictionary, index.ToString());
        }

        /// <summary>
        /// A missing level gives null, as ItemAtIndex(IList, int) does for one level.
        /// </summary>
        public object ItemAtIndex(IList list, int[] indexes)
        {
            object item = list;
            foreach (int index in indexes)
            {
                // The as cast makes a non-list item at an inner level give null. An empty indexes
                // array returns the list itself.
                item = ItemAtIndex(item as IList, index);
            }

            return item;
        }

        public void InsertItemAt(IList list, int index, object item)
        {
            // An index equal to Count appends; a larger one makes the list throw.
            list.Insert(index, item);
        }

        public void RemoveItems<T>(IList<T> list, IList<int> removeIndexes)
        {
            if (!list.Any())
            {
                return;
            }

            // Indexes are removed from highest to lowest so that each removal leaves the remaining
            // positions unshifted, and Distinct keeps a position from being removed twice. For
            // example, [a,b,c,d] with {1,3,1} removes 3 and then 1, leaving [a,c].
            foreach (int index in removeIndexes.Distinct().OrderByDescending(i => i))
            {
                list.RemoveAt(index);
            }
        }

        public void RemoveItemAt<T>(IList<T> sourceList, IList<T> destinationList, int index)
        {
            if (destinationList == null)
            {
                destinationList = new List<T>();
            }

            // The destination is cleared and refilled with every item of sourceList, then loses
            // the item at index; sourceList itself keeps all its items.
            destinationList.Clear();
            foreach (T item in sourceList)
            {
                destinationList.Add(item);
            }
            destinationList.RemoveAt(index);
        }

        public Dictionary<string, object> CollectionSetValue(Dictionary<string, object> col, string key, object value)
        {
            if (key == null)
            {
                return col;
            }

            // The indexer overwrites an existing key instead of throwing as Add would; the same
            // dictionary is returned so calls can chain.
            col[key] = value;
            return col;
        }

        public void CollectionSetValue(IDictionary<string, object> col, string key, object value)
        {
            if (key == null)
            {
                return;
            }

            col[key] = value;
        }

        public void CollectionSetValue(Dictionary<string, object> col, int key, object value)
        {
            string keyAsString = key.ToString();

            if (string.IsNullOrEmpty(keyAsString))
            {
                return;
            }

            // The key is stored as text, so 7 is kept under "7".
            col[keyAsString] = value;
        }

        public void CollectionSetValue(Dictionary<string, int> col, string key, int value)
        {
            if (key == null)
            {
                return;
            }

            col[key] = value;
        }

        public void CollectionSetValue(Dictionary<string, string> col, string key, string value)
        {
            if (key == null)
            {
                return;
            }

            col[key] = value;
        }

        public void CollectionSetValue(Dictionary<string, double> col, string key, double value)
        {
            if (key == null)
            {
                return;
            }

            col[key] = value;
        }

        public bool Exists(List<double?> list, double value)
        {
            // The value is compared as a double?, so null elements never match.
            return list.Contains(value);
        }

        public bool Exists(List<string> list, string Lookup)
        {
            // The string == operator is ordinal and case-sensitive, so "abc" does not match "ABC".
            return list.Any(x => x == Lookup);           
        }

        public bool Exists<T>(IList<T> list, T value)
        {
            return list.Contains(value);
        }


        public void Resize<T>(ref List<T> list, int newSize)
        {
            // ref lets a null list be replaced by a new one, which is then grown below.
            if (list == null)
            {
                list = new List<T>(newSize);
            }

            if (list.Count == newSize)
            {
                return;
            }

            if (list.Count < newSize)
            {
                int sizeToGrab = newSize - list.Count;
                for (int i = 0; i < sizeToGrab; i++)
                {
                    // New slots take default(T), such as 0 or null: [1,2] resized to 4 gives
                    // [1,2,0,0].
                    list.Add(default(T));
                }

                return;
            }

            // Shrinking drops items from the end, so [1,2,3] resized to 1 gives [1].
            while (list.Count > newSize)
            {
                list.RemoveAt(list.Count - 1);
            }
        }

        public bool CheckSameSize(params IList[] lists)
        {
            // Null lists are skipped, so counts 3, 3 and a null give true. No lists, or only null
            // ones, give zero distinct counts and so false.
            return lists.Where(l => l != null).Select(l => l.Count).Distinct().Count() == 1;
        }

        /// <summary>
        ///  Expands list with multipliers accordingly:
        /// 1st element is multiplied by 'firstMultiplier' 
        /// [1 < i < (inputListSize-1)) elements are multiplied by 'middleMultiplier'
        /// Last element is multiplied by 'lastMultiplier'.
        /// </summary>
        /// <param name="inputList">list for expansion</param>
        /// <param name="firstMultiplier">multiplier for the 1st list element</param>
        /// <param name="middleMultiplier">multiplier for elements in the middle of the list</param>
        /// <param name="lastMultiplier">multiplier for the latest element in the list</param>
        public List<T> Expand<T>(List<T> inputList, int firstMultiplier, int middleMultiplier, int lastMultiplier)
        {
            int newSize = 0;
            // An empty list reaches the default branch and returns an empty list. A single item
            // gets only firstMultiplier copies, and two items get first and last copies with no
            // middle. For example, [a,b,c,d] with 12, 12, 1 gives 12+2*12+1 = 37 items.
            switch (inputList.Count)
            {
                case 1:
                    newSize = firstMultiplier;
                    break;
                case 2:
                    newSize = firstMultiplier + lastMultiplier;
                    break;
                default:
                    if (inputList.Count > 2)
                    {
                        newSize = firstMultiplier + (inputList.Count - 2) * middleMultiplier + lastMultiplier;
                    }
                    else
                    {
                        return new List<T>(0);
                    }
                    break;
            }

            var result = new List<T>(newSize);
            // Repeat adds the same instance each time, so for reference types the copies of an
            // element share one object.
            result.AddRange(Enumerable.Repeat(inputList[0], firstMultiplier));
            if (inputList.Count < 2)
            {
                return result;
            }
            // start copying from second value until last 
            // each element should be multiplied by middleMultiplier
            for (int i = 1; i < inputList.Count - 1; i++)
            {
                result.AddRange(Enumerable.Repeat(inputList[i], middleMultiplier));
            }
            // latest element should be multiplied by lastMultiplier
            result.AddRange(Enumerable.Repeat(inputList[inputList.Count - 1], lastMultiplier));
            return result;
        }

        /// <summary>
        /// Expands list with multiplier accordingly:
        /// 1st element is multiplied by multiplier.
        /// Middle elements are multiplied over.
        /// Last element is multiplied also.
        /// </summary>
        /// <param name="inputList">list for expansion</param>
        /// <param name="multiplier">constant multiplier for list elements</param>
        public List<T> Expand<T>(List<T> inputList, int multiplier)
        {
            return Expand(inputList, multiplier, multiplier, multiplier);
        }

        /// <summary>
        /// Typed form of DeepClone for lists, so the copy needs no cast.
        /// </summary>
        public List<T> DeepClone<T>(List<T> source)
        {
            // A List<T> is not ICloneable, so this goes through binary serialization and comes
            // back as a new List<T>.
            return (List<T>)DeepClone((object)source);
        }

        /// <summary>
        /// Null lists are skipped, as in CheckSameSize; with no non-null list the result is 0.
        /// </summary>
        public int GetMinLength(params IList[] lists)
        {
            var counts = lists.Where(l => l != null).Select(l => l.Count).ToList();
            return counts.Any() ? counts.Min() : 0;
        }

        /// <summary>
        /// ref lets a null list be replaced by a new one. A list of T given as item is appended
        /// item by item; anything else is added as one item and must be a T.
        /// </summary>
        public void AppendTo<T>(ref List<T> list, object item)
        {
            if (list == null)
            {
                list = new List<T>();
            }

            // The is-T test comes first, so with T as object a whole list is added as one item.
            // With T as char, a string is added character by character.
            if (!(item is T) && item is IEnumerable<T>)
            {
                list.AddRange((IEnumerable<T>)item);
                return;
            }

            // A null item is added as null for a reference T, but throws NullReferenceException
            // for a value type T.
            list.Add((T)item);
        }

        /// <summary>
        /// Cuts toward zero through decimal, so 2.349 at precision 2 gives 2.34 and -2.349 gives
        /// -2.34, without binary artefacts such as 0.29 giving 0.28.
        /// </summary>
        public double TruncateNumber(double value, int precision)
        {
            // A negative precision cuts to tens and beyond: 1234.5 at -1 gives 1230. A product
            // beyond the decimal range throws OverflowException.
            decimal factor = (decimal)Math.Pow(10, precision);
            return Convert.ToDouble(Math.Truncate((decimal)value * factor) / factor);
        }

        /// <summary>
        /// An anniversary on 29 February falls on 28 February in other years. When endDate is
        /// before startDate the result is negative. A null date becomes DateTime.MinValue, as in
        /// YearsDiffOf.
        /// </summary>
        public int DurationOf(DateTime? startDate, DateTime? endDate)
        {
            DateTime start = startDate.GetValueOrDefault();
            DateTime end = endDate.GetValueOrDefault();

            if (end < start)
            {
                return -DurationOf(end, start);
            }

            int years = end.Year - start.Year;
            // The count of calendar years is reduced by one when the anniversary in the end year
            // has not yet come. From day 10 of a month to day 9 of the same month ten years later
            // gives 9.
            if (start.AddYears(years) > end)
            {
                years--;
            }

            return years;
        }

        /// <summary>
        /// Position of the first item equal to item, or -1 when it is absent or the list is null.
        /// </summary>
        public int IndexOf(IList list, object item)
        {
            if (list == null)
            {
                return -1;
            }

            // IList.IndexOf matches by Equals, so boxed values match by value.
            return list.IndexOf(item);
        }

        /// <summary>
        /// Items 0, step, 2*step and so on: a 240-item monthly list with step 12 gives 20 items.
        /// </summary>
        public List<T> Stride<T>(List<T> list, int step)
        {
            var result = new List<T>();
            for (int i = 0; i < list.Count; i += step)
            {
                result.Add(list[i]);
            }

            return result;
        }

        /// <summary>
        /// Keeps month and day; 29 February becomes 28 February in a year that has none.
        /// </summary>
        public DateTime ReplaceYear(DateTime? date, int year)
        {
            if (date == null)
            {
                throw new ArgumentNullException("date", "Function ReplaceYear(): date is null");
            }

            // A target year outside 1 to 9999 throws ArgumentOutOfRangeException.
            return date.Value.AddYears(year - date.Value.Year);
        }

        /// <summary>
        /// The first length characters; the whole text when it is shorter, and "" for null.
        /// </summary>
        public string Left(string value, int length)
        {
            value = value ?? string.Empty;
            // A negative length is clamped to 0 and gives "".
            return value.Substring(0, Math.Min(Math.Max(length, 0), value.Length));
        }

        /// <summary>
        /// The last length characters; the whole text when it is shorter, and "" for null.
        /// </summary>
        public string Right(string value, int length)
        {
            value = value ?? string.Empty;
            return value.Substring(value.Length - Math.Min(Math.Max(length, 0), value.Length));
        }

        /// <summary>
        /// The text without its first length characters; "" when it is not longer than that.
        /// </summary>
        public string RemoveLeft(string value, int length)
        {
            value = value ?? string.Empty;
            // A negative length is clamped to 0 and returns the whole text.
            return value.Substring(Math.Min(Math.Max(length, 0), value.Length));
        }

        /// <summary>
        /// A null text has length 0.
        /// </summary>
        public int StringLength(string value)
        {
            return value == null ? 0 : value.Length;
        }
        #endregion
    }
}
