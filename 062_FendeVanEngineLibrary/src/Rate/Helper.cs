using System;

namespace FendeVan.Engine.Library.Rate
{
    /// <summary>
    /// Raises rate errors of generated code.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Throws an exception whose message is the error id followed by the details (rate name,
        /// criteria, plan facts), with the caught exception as its inner exception.
        /// </summary>
        public static void RaiseEx(IllustrationContext illusCtx, string errorId, string rateName, string gender, string tobacco, string band, string planName, string policyType, string planCode, Exception innerException)
        {
            throw new Exception(string.Format("{0}: rate {1}, gender {2}, tobacco {3}, band {4}, plan {5}, policy type {6}, plan code {7}",
                errorId, rateName, gender, tobacco, band, planName, policyType, planCode), innerException);
        }
    }
}
