namespace FendeVan.Core.Models.Constants
{
    public enum PaymentMode
    {
        /// <summary>
        /// Zero means the mode is not set.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Premiums are due each policy anniversary.
        /// </summary>
        Annually = 1,
        // The name the web's mappers give it.
        Annual = Annually,

        /// <summary>
        /// Premiums are due in intervals of six months
        /// </summary>
        SemiAnnual = 2,

        /// <summary>
        /// Premiums are due in intervals of three months
        /// </summary>
        Quarterly = 3,

        /// <summary>
        /// Premiums are due in intervals of one month
        /// </summary>
        Monthly = 4,
        // The name the web's assemblers give it.
        Mensuel = Monthly,

        /// <summary>
        /// These are ACORD codes. Other is int.MaxValue.
        /// </summary>
        SemiMonthly = 5,
        Weekly = 6,

        /// <summary>
        /// Premiums are due every second week
        /// </summary>
        BiWeekly = 7,

        /// <summary>
        /// Premiums are paid daily
        /// </summary>
        Daily = 8,

        /// <summary>
        /// Occurs as a one-time occurrence when the policy is issued
        /// </summary>
        SinglePayment = 9,

        /// <summary>
        /// 9 payment a year
        /// </summary>
        MonthlyFor9Months = 10,

        Random = 11,
        Every4Weeks = 12,

        /// <summary>
        /// 10 payment a year
        /// </summary>
        MonthlyFor10Months = 13,

        /// <summary>
        /// 8 payment a year
        /// </summary>
        MonthlyFor8Months = 14,

        /// <summary>
        /// 2 month intervals
        /// </summary>
        Every2Months = 15,

        /// <summary>
        /// 4 month intervals
        /// </summary>
        Every4Months = 16,

        /// <summary>
        /// 5 month intervals
        /// </summary>
        Every5Months = 17,

        /// <summary>
        /// 7 month intervals
        /// </summary>
        Every7Months = 18,

        /// <summary>
        /// 8 month intervals
        /// </summary>
        Every8Months = 19,

        /// <summary>
        /// 9 month intervals
        /// </summary>
        Every9Months = 20,

        /// <summary>
        /// 10 month intervals
        /// </summary>
        Every10Months = 21,

        /// <summary>
        /// 11 month intervals
        /// </summary>
        Every11Months = 22,

        /// <summary>
        /// These are ACORD codes. Values 32 to 39 are not used.
        /// </summary>
        FiscalQuarterly = 23,
        Every3Weeks = 24,
        Payments7TimePerYear = 25,
        Payments11TimePerYear = 26,
        Payments14TimePerYear = 27,
        Payments28TimePerYear = 28,
        Payments5TimePerYear = 29,
        AnnualCalendar = 30,
        OnceEvery5Years = 31,

        /// <summary>
        /// This stands for the whole lifetime.
        /// </summary>
        Lifetime = 40,

        /// <summary>
        /// None (99) means no payment mode.
        /// </summary>
        None = 99,

        /// <summary>
        /// AnyPaymentMode (100) matches every mode.
        /// </summary>
        AnyPaymentMode = 100,

        Other = int.MaxValue
    }
}
