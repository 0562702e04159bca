/*
 * Contract for conversion, arithmetic, date, string and collection helpers used by calculation
 * code. Many date members take nullable DateTime, and several come in parallel families across
 * input types, such as ToText and ToString, or ToInt and ToInteger. Collection members work
 * through the nongeneric IList and IDictionary as well as generic lists, so callers can pass lists
 * whose element type is known only at run time.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FendeVan.Engine.Library.Helpers.Interface
{
    public interface IAsHelper
    {
        /// <summary>
        /// ToString has an Object overload that catches any type without its own overload, while
        /// ToText has none, so a type missing from the ToText list does not compile there.
        /// </summary>
        string ToText(Int32 v);
        string ToString(Int32 v);
        string ToText(String v);
        string ToString(String v);
        string ToText(Double v);
        string ToString(Double v);
        string ToText(Double? v);
        string ToString(Double? v);
        string ToText(DateTime? date);
        string ToString(DateTime? date);
        string ToText(Boolean v);
        /// <summary>
        /// A bool passed to ToString binds to this Object overload, since ToString has no Boolean
        /// overload.
        /// </summary>
        string ToString(Object v);
        double Pow(double x, double y);
        /// <summary>
        /// All three ToDecimal overloads return Double, not decimal, so no decimal precision is
        /// gained by calling them.
        /// </summary>
        Double ToDecimal(String s);
        Boolean ToBool(String s);
        Boolean ToBool(bool value);
        Boolean ToBool(Object b);
        Double ToDecimal(Int32 i);
        Double ToDouble(String s);
        Double ToDouble(Object value);
        Double ToDecimal(double d);
        Int32 ToInt(String s);
        /// <summary>
        /// ToInt and ToInteger each have Object, Int32 and Double overloads, but only ToInt has a
        /// String one, so a string passed to ToInteger binds to the Object overload.
        /// </summary>
        Int32 ToInteger(Object s);
        Int32 ToInt(Object s);
        Int32 ToInteger(Int32 i);
        Int32 ToInt(Int32 value);
        Int32 ToInteger(Double d);
        Int32 ToInt(Double d);
        DateTime? ToDate(String dateString);
        DateTime? ToDate(Object dateObj);
        Double MinOf(Double x, Double y);
        Int32 MinOf(Int32 x, Int32 y);
        Double MaxOf(Double x, Double y);
        Int32 MaxOf(Int32 x, Int32 y);
        /// <summary>
        /// Takes nullable ints but returns a plain Int32, so the result cannot show that both
        /// inputs were null.
        /// </summary>
        Int32 MaxOf(Int32? x, Int32? y);
        Double AbsDiffOf(Double x, Double y);
        Double AbsOf(Double x, Double y);
        Double AbsOf(Double x);
        Boolean IsEmpty(String v);
        Boolean IsEmpty(DateTime? date);
        Boolean IsEmpty(DateTime date);
        Boolean IsEmpty(IDictionary dict);
        Boolean IsEmpty(Int32 value);
        /// <summary>
        /// The nullable-list overload returns List&lt;Double?&gt;, so its result can still hold
        /// nulls, while the double? scalar overload returns a plain double.
        /// </summary>
        List<Double> Round(List<Double> value, int precision);
        List<Double?> Round(List<Double?> value, int precision);
        double Round(double? value, int precision);
        double Round(double value, int precision);
        /// <summary>
        /// Takes precision as a double; an int precision argument binds to the int overload above
        /// instead.
        /// </summary>
        double Round(double value, double precision);
        int YearOf(DateTime? startDate);
        DateTime? ConvertToDateTime(Object value);
        DateTime? YearsAdd(DateTime? date, Int32 year);
        DateTime? MonthsAdd(DateTime? date, Int32 months);
        DateTime? MonthAdd(DateTime? date);
        DateTime? DaysAdd(DateTime? date, Int32 days);
        Int32 DaysDiffOf(DateTime? startDate, DateTime? endDate);
        int CalendarYearsDiffOf(DateTime? startDate, DateTime? endDate);
        int ANBAgeOf(DateTime? startDate, DateTime? endDate);
        Int32 YearsDiffOf(DateTime? startDate, DateTime? endDate);
        /// <summary>
        /// The Object overload accepts untyped dates; a DateTime or DateTime? argument binds to the
        /// overload above.
        /// </summary>
        Int32 YearsDiffOf(Object startDate, Object endDate);
        /// <summary>
        /// ReplaceDayOfMonth, ReplaceMonth and ReplaceYear accept a nullable date but return a
        /// plain DateTime, unlike YearsAdd, MonthsAdd and DaysAdd.
        /// </summary>
        DateTime ReplaceDayOfMonth(DateTime? date, Int32 dayOfMonth);
        DateTime ReplaceMonth(DateTime? date, Int32 month);
        DateTime? MaxDateOf(DateTime? d1, DateTime? d2);
        DateTime? MinDateOf(DateTime? d1, DateTime? d2);
        Int32 DayOf(DateTime? date);
        Int32 MonthOf(DateTime? date);
        Int32 FullMonthsDiffOf(DateTime? startDate, DateTime? endDate);
        Int32 MonthsDiffOf(DateTime? startDate, DateTime? endDate);
        double TableMult(string tableRate);
        bool IsNull(Object o);
        bool IsNotEmpty(Object o);
        bool IsNotNull(Object o);
        Object DeepClone(Object source);
        /// <summary>
        /// Both cast helpers take the list as Object, so the compiler cannot check that a list is
        /// passed.
        /// </summary>
        List<Object> CastToObjectListGeneric<T>(Object list);
        List<Object> CastToObjectList(Object list);
        Object GetProperty(Object obj, String propertyName);
        /// <summary>
        /// Every ItemAtIndex overload returns Object, so callers cast the result to the element
        /// type they expect.
        /// </summary>
        Object ItemAtIndex(Dictionary<String, Object> dictionary, String index);
        Object ItemAtIndex(Dictionary<String, int> dictionary, String index);
        Object ItemAtIndex(Dictionary<String, String> dictionary, String index);
        Object ItemAtIndex(Dictionary<String, double> dictionary, String index);
        Object ItemAtIndex(IList list, Int32 index);
        Object ItemAtIndex(IDictionary<String, Object> dictionary, Object index);
        Object ItemAtIndex(Dictionary<String, Object> dictionary, Int32 index);
        /// <summary>
        /// indexes go one level down each: { 2, 0 } gives item 0 of the list at position 2.
        /// </summary>
        Object ItemAtIndex(IList list, Int32[] indexes);
        void InsertItemAt(IList list, Int32 index, Object item);
        void RemoveItems<T>(IList<T> list, IList<int> removeIndexes);
        void RemoveItemAt<T>(IList<T> sourceList, IList<T> destinationList, Int32 index);
        /// <summary>
        /// Returns col, so a call can stand where the collection is expected.
        /// </summary>
        Dictionary<String, Object> CollectionSetValue(Dictionary<String, Object> col, String key, Object value);
        /// <summary>
        /// These overloads return nothing, so only the Object-valued one above can be used inside
        /// an expression.
        /// </summary>
        void CollectionSetValue(Dictionary<String, Int32> col, String key, Int32 value);
        void CollectionSetValue(Dictionary<String, String> col, String key, String value);
        void CollectionSetValue(Dictionary<String, Double> col, String key, double value);
        void CollectionSetValue(Dictionary<String, Object> col, Int32 key, Object value);
        void CollectionSetValue(IDictionary<String, Object> col, String key, Object value);
        Boolean Exists(List<Double?> list, double value);
        Boolean Exists(List<String> list, String lookup);
        Boolean Exists<T>(IList<T> list, T value);
        /// <summary>
        /// Through ref the implementation may hand back a different List instance, so callers must
        /// keep using the variable they passed, not an earlier copy of the reference.
        /// </summary>
        void Resize<T>(ref List<T> list, Int32 newSize);
        /// <summary>
        /// params allows any number of lists, including none.
        /// </summary>
        Boolean CheckSameSize(params IList[] lists);
        List<T> Expand<T>(List<T> inputList, Int32 firstMultiplier, Int32 middleMultiplier, Int32 lastMultiplier);
        List<T> Expand<T>(List<T> inputList, Int32 multiplier);
        /// <summary>
        /// A List&lt;T&gt; argument binds to this generic overload, not to DeepClone(Object).
        /// </summary>
        List<T> DeepClone<T>(List<T> source);
        /// <summary>
        /// The smallest count among the lists, e.g. the number of rows that aligned arrays share.
        /// </summary>
        Int32 GetMinLength(params IList[] lists);
        /// <summary>
        /// item may be a single T or a list of T, whose items are appended in order.
        /// </summary>
        void AppendTo<T>(ref List<T> list, Object item);
        /// <summary>
        /// precision is the number of decimal places kept; the rest is cut, not rounded.
        /// </summary>
        Double TruncateNumber(Double value, Int32 precision);
        /// <summary>
        /// Whole years completed from startDate to endDate, counted on anniversaries, such as an
        /// age last birthday or a policy duration.
        /// </summary>
        Int32 DurationOf(DateTime? startDate, DateTime? endDate);
        Int32 IndexOf(IList list, Object item);
        /// <summary>
        /// Every step-th item from the first, e.g. the first month of each year of a monthly array.
        /// </summary>
        List<T> Stride<T>(List<T> list, Int32 step);
        DateTime ReplaceYear(DateTime? date, Int32 year);
        String Left(String value, Int32 length);
        String Right(String value, Int32 length);
        String RemoveLeft(String value, Int32 length);
        Int32 StringLength(String value);
    }
}
