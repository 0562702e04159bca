using System;
using System.Collections.Generic;

namespace FendeVan.Engine.Library.Helpers.Interface.Functions
{
    /// <summary>
    /// Quick-quote limits of a whole life illustration (JointAge and the OUTPUT_ maximums) by
    /// name; called without an illustration context.
    /// </summary>
    public interface IWLIllustrationMinicalcDividendsLimits
    {
        Dictionary<string, Object> Execute(DateTime? IllustrationEffectiveDate, int Life1_Age, int Life2_Age, string Life1_Gender, string Life2_Gender, string Life1_TobaccoPremiumBasis, string Life2_TobaccoPremiumBasis, string SegmentLivesType, string SegmentShortName, bool FlagEnhancementSelected, bool FlagPlusPremiumSelected, bool FlagUpdateBaseAmount, double Life1_MortalityRating, double Life2_MortalityRating, double BaseInsuranceAmount, double TotalCoverageAmount, double MinCovAmt, double MaxCovAmt, double MinEnhAmt);
    }
}
