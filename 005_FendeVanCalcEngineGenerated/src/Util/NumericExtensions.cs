namespace FendeVan.CalcEngine.Generated.Util
{
    /// <summary>
    /// Literal conversions the generated copybooks write as 0.00.ToDouble() and 0.ToInt(). They
    /// give the nullable form, so Enumerable.Repeat of them fills the List&lt;double?&gt; and
    /// List&lt;int?&gt; arrays of the generated context.
    /// </summary>
    public static class NumericExtensions
    {
        public static double? ToDouble(this double value)
        {
            return value;
        }

        public static int? ToInt(this int value)
        {
            return value;
        }
    }
}
