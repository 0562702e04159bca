namespace FendeVan.Core.Models.Constants
{
    public enum LifeInsuranceTestMethodCode
    {
        /// <summary>
        /// IRS "Cash Value Accumalation Test"
        /// </summary>
        CashValueTest = 2,

        /// <summary>
        /// IRS "Cash Value Accumalation Test
        /// </summary>
        DefraCashValueAccumulationTest = 5,

        /// <summary>
        /// IRS "Guideline Premium Requirements Test
        /// </summary>
        DefraGuidelinePremiumTest = 4,

        /// <summary>
        /// IRS "Guideline Premium Requirements Test"
        /// </summary>
        GuidelinePremiumTest = 1,

        /// <summary>
        /// IRS "Guideline Premium Requirements Test
        /// </summary>
        TefraGuidelinePremiumTest = 3,

        /// <summary>
        /// <para>
        /// Uknown because the Insurance Service Provider did not specify one of the choices that are available in the standard
        /// </para>
        /// <para>In such a case, Additional Notes must be specified indicating the choice</para>
        /// </summary>
        Other = int.MaxValue,

        /// <summary>
        /// Zero means none was given. Other means the choice needs notes.
        /// </summary>
        Unknown = 0
    }
}
