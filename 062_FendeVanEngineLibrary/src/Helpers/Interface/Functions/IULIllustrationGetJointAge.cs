using System;

namespace FendeVan.Engine.Library.Helpers.Interface.Functions
{
    /// <summary>
    /// Joint equivalent age of two insured lives for universal life products; called without an
    /// illustration context.
    /// </summary>
    public interface IULIllustrationGetJointAge
    {
        int Execute(DateTime? IllustrationEffectiveDate, int Life1_Age, String Life1_Gender, String Life1_TobaccoPremiumBasis, int Life2_Age, String Life2_Gender, String Life2_TobaccoPremiumBasis, String SegmentLivesType);
    }
}
