namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Values are persisted. Number 34 and the 45 to 46 range are unused, and Other is
    /// int.MaxValue. The duration values are not in order, so don't compare them as numbers.
    /// </summary>
    public enum BenefitPeriod
    {
        /// <summary>
        /// Not specified
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// RemainingHospitalConfinement → After Initial Hospital Confinement
        /// </summary>
        For180Days = 1,

        /// <summary>
        /// RemainingHospitalConfinement → After Extended Hospital Confinement
        /// </summary>
        For200Weeks = 2,

        For3Months = 3,
        For6Months = 4,
        For15Months = 5,
        For1Years = 6,
        For2Years = 7,
        For3Years = 8,
        For4Years = 9,
        For5Years = 10,
        For6Years = 11,
        For7Years = 12,
        For5To9Years = 13,
        For10To14Years = 14,
        For15Years = 15,

        /// <summary>
        /// Deault To: 65
        /// </summary>
        ToAge65 = 16,

        /// <summary>
        /// Deault To: 67
        /// </summary>
        ToAge67 = 17,

        ForLife = 18,

        For2ExtraYears = 19,
        ForLife50 = 20,
        AggregateLimit15Times = 21,
        AggregateLimit50 = 22,
        ToAge60Reduce50Percent = 23,
        For25Years = 24,
        For10Years = 25,

        /// <summary>
        /// Default To: 55
        /// </summary>
        ToAge55 = 26,

        /// <summary>
        /// Default To: 60
        /// </summary>
        ToAge60 = 27,

        /// <summary>
        /// RemainingHospitalConfinement → During Longterm Disability
        /// </summary>
        For2Months = 28,

        For9Months = 29,
        For18Months = 30,
        For20Years = 31,

        /// <summary>
        /// Default To: 2025
        /// </summary>
        For25YearsOnSet = 32,

        For30Years = 33,

        /// <summary>
        /// Used for Child Additional Insured
        /// </summary>
        Lumpsum = 35,

        /// <summary>
        /// Unit for RemainingHospitalConfinement
        /// </summary>
        Days = 40,

        /// <summary>
        /// Unit for RemainingHospitalConfinement
        /// </summary>
        Months = 41,

        /// <summary>
        /// Unit for RemainingHospitalConfinement
        /// </summary>
        Years = 42,

        /// <summary>
        /// Default To: 75
        /// </summary>
        ToAge75 = 43,

        /// <summary>
        /// Default To: 85
        /// </summary>
        ToAge85 = 44,

        Max = 47,

        /// <summary>
        /// Default To: 2028
        /// </summary>
        For10YearsOnSet = 48,

        /// <summary>
        /// Default To: 80
        /// </summary>
        ToAge80 = 49,

        PaidUp = 50,

        PolicyExpiration = 51,

        LimitVariation = 52,

        SpecificAge = 53,

        Other = int.MaxValue
    }
}
