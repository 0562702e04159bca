using System;
using System.Collections.Generic;

namespace FendeVan.Engine.Library.Rate.Interface
{
    /// <summary>
    /// start and end give the range of array positions to return; a null item marks a missing rate.
    /// </summary>
    public interface IRateCache
    {
        RateRequest CreateRequest(string description, DateTime effectiveDate, DateTime activeDate);
        Double GetRate(RateRequest request);
        /// <summary>
        /// The rate as a whole number, for tables that hold ages or codes.
        /// </summary>
        Int32 GetRateIntValue(RateRequest request);
        List<Nullable<Double>> GetRateArray(RateRequest request, Int32 start, Int32 end);
    }
}
