/*
 * Fills MortalityRateArray with one rate per calculation year, each looked up in
 * MortalityTableCollection under a key made of the description, an age and a duration joined by
 * underscores. For issue ages up to 99, the first 16 entries use the issue age with durations 1 to
 * 16. From the 17th entry on, the age rises by one each year, capped at 99, and the duration stays
 * at 16.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
/// This function calculates the mortality rate array
/// </summary>
public static class Function_WLIllustrationCalcMortalityRateArray
{
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    public static string Execute(IllustrationContext illusCtx, string MortalityTableDescription, int CalculationArraysLength, int IssueAge, Dictionary<string, object> MortalityTableCollection, ref List<double?> MortalityRateArray)
    {
        double MAX_DBL_VALUE = 999999999999d;
        int TRUE_BOOLEAN_VALUE = 1;
        double TRUE_DBL_VALUE = 1d;
        double FALSE_DBL_VALUE = 0d;
        int FALSE_BOOLEAN_VALUE = 0;
        int NEGATIVE_BOOLEAN_VALUE = -1;
        double NEGATIVE_DBL_VALUE = -1d;
        string CheckboxTrueStringValue = "CHECKED";
        string CheckboxFalseStringValue = "UNCHECKED";
        bool TrueBoolValue = true;
        bool FalseBoolValue = false;
        string DEC_PlaceHolder = "01";
        string DEC_Placeholder_2 = "00";
        int PremiumIndexForRead = 1;
        int PremiumIndexForWrite = 0;
        string CallbackErrMessage = "NA";
        double PI_VALUE = 3.141592;
        int DEC_Places = 2;
        int IndexFromGen;
        int IndexFromGenPlusOne;
        string MORT_KeyName = string.Empty;
        double MORT_QX;

        // The ref list is replaced by a new zero-filled list of the requested length, so every
        // indexed write in the loop is in range.
        MortalityRateArray = new List<double?>((int)(CalculationArraysLength));
        MortalityRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(FALSE_DBL_VALUE), (int)(CalculationArraysLength)));

        for (int I = 0; I < CalculationArraysLength; I++)
        {
            IndexFromGen = I;

            IndexFromGenPlusOne = IndexFromGen + TRUE_BOOLEAN_VALUE;

            if (IndexFromGenPlusOne <= 16)
            {
                MORT_KeyName = MortalityTableDescription + "_" + AsHelper.ToText(IssueAge) + "_" + AsHelper.ToText(IndexFromGenPlusOne);
            }

            // Example with issue age 40: index 15 reads desc_40_16, index 16 reads desc_41_16 and
            // index 17 reads desc_42_16, until the age stops at 99. IssueAge is a by-value
            // parameter, so the increment carries across iterations but not back to the caller.
            if (IndexFromGenPlusOne > 16 || IssueAge > 99)
            {
                IssueAge = AsHelper.MinOf(99, IssueAge + 1);
                IndexFromGenPlusOne = AsHelper.ToInt(16);

                if (IssueAge > 99)
                {
                    IndexFromGenPlusOne = AsHelper.MinOf(16, 1 + IssueAge - 99);
                }

                MORT_KeyName = MortalityTableDescription + "_" + AsHelper.ToText(IssueAge) + "_" + AsHelper.ToText(IndexFromGenPlusOne);
            }

            MORT_QX = AsHelper.ToDouble(AsHelper.ItemAtIndex(MortalityTableCollection, MORT_KeyName));

            MortalityRateArray[IndexFromGen] = MORT_QX;
        }

        // Returns the CallbackErrMessage constant on every path; the rates reach the caller
        // through the ref parameter.
        return CallbackErrMessage;
    }
}
}
