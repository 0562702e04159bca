/*
 * Names usage metrics in two forms: an int enum numbered from 1 and a class of string constants.
 * The two sets do not match one to one. The enum has case-oriented members such as NewCase and
 * CaseSave, while the strings have portfolio-oriented ones such as SavePortfolio. A metric may
 * therefore exist in only one form.
 */
namespace FendeVan.Core.Engines.UsageMetrics.Constants
{
    public enum UsageMetricType
    {
        /// <summary>
        /// Explicit numbers fix each member's value regardless of declaration order, so renumbering
        /// changes what existing numeric values mean.
        /// </summary>
        RunCalcTime = 1,
        GenerateReportTime = 2,
        NewCase = 3,
        CaseSave = 4,
        ChangeProduct = 5,
        SynchronizeCaseToClient = 6,
        SynchronizeCaseToServer = 7,
        WarningMessage = 8,
        AdjustementMessage = 9,
        RunCalcEngineExtensionTime = 10,
        GenerateSpreadsheet = 11,
        NewIllustration = 12,
        NewPortfolio = 13,
        IPAValidate = 14,
        IllustrationHandleAsync = 15,
    }

    /// <summary>
    /// Each constant's value equals its own name, for example RunCalcTime holds "RunCalcTime",
    /// which also matches the enum member of that name.
    /// </summary>
    public static class UsageMetricTypeNew
    {
        public const string NewPortfolio = "NewPortfolio";
        public const string SavePortfolio = "SavePortfolio";
        public const string SynchronizePortfolioToClient = "SynchronizePortfolioToClient";
        public const string SynchronizePortfolioToServer = "SynchronizePortfolioToServer";
        public const string GenerateReportTime = "GenerateReportTime";
        public const string WarningMessage = "WarningMessage";
        public const string AdjustementMessage = "AdjustementMessage";
        public const string NewIllustration = "NewIllustration";
        public const string RunCalcTime = "RunCalcTime";
        public const string RunCalcEngineExtensionTime = "RunCalcEngineExtensionTime";
        public const string ChangeIllustrationProduct = "ChangeIllustrationProduct";
        public const string GenerateSpreadsheet = "GenerateSpreadsheet";
    }
}
