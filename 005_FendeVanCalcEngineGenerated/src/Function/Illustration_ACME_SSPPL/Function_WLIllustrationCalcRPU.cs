/*
 * Computes a reduced paid-up amount for the base coverage for each illustrated policy year. It
 * writes those amounts back into the premiums collection, along with the paid-up rate array it
 * used. Its inputs come from PremiumsDataCollection: years to illustrate, base issue age, gender,
 * tobacco, short name, amount and per-year cash value rates. The paid-up rate table name is chosen
 * from the policy's product short name, and the duration cutoff comes from the segment rules
 * lookup. The rate cache is queried once for the whole span of years, and then a single loop fills
 * the amounts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools.Interface;

using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationCalcRPU
    {
        #region fields
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        #endregion

        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> PremiumsDataCollection, DateTime? IllustrationEffectiveDate)
        {
            #region declarations

            #region simpleconstants
            // These start at zero and only get their working values in the constants block below,
            // so nothing may read them before that block runs.
            int nOne = 0;
            double dZero = 0.0;
            int nMinRPUDuration = 0;
            string sRestrictedPaidUpMap = string.Empty; //-- <SetValue sRestrictedPaidUpMap = "SLF_SSPPL_RPU"  -->
            string sRPU = string.Empty;
            #endregion

            #region simplevariables
            int nYearsToIllustrate = 0;
            int nBaseEffectiveIssueAge = 0;
            string sBaseGender = string.Empty;
            string sBaseTobacco = string.Empty;
            string sBaseShortName = string.Empty;
            double dBaseAmount = 0.0;
            string sIllusProductShortName = string.Empty;
            Dictionary<string, object> mapRules = new Dictionary<string, object>();
            int nCOIDurationFromMap = 0;
            int nLoopStart = 0;
            int nLoopEnd = 0;
            List<double?> COIRateArray = new List<double?>(0);
            List<double?> CSVRateArray = new List<double?>(0);
            int nLoopCounter = 0;
            int nPolicyDuration = 0;
            double dCSVRate = 0.0;
            double dRPURate = 0.0;
            double dRPUPerMille = 0.0;
            double dRPUAmount = 0.0;
            List<double?> RPUAmountArray = new List<double?>(0);
            #endregion
            #endregion

            #region "Set Constants Values"
            nOne = AsHelper.ToInt(1);
            dZero = AsHelper.ToDouble(0);
            // Durations below nine never get a paid-up amount, so their slots keep the zero filled
            // in before the loop.
            nMinRPUDuration = AsHelper.ToInt(9);
            #endregion

            #region "Get Variables Values"
            // Every input except the product short name comes from the shared premiums collection,
            // so these keys must already be stored there; the product short name is read through
            // the policy tool.
            nYearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey")); //-- nYearsToIllustrate = Item(PremiumsDataCollection, "YearsToIllustrateKey")
            nBaseEffectiveIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey")); //-- nBaseEffectiveIssueAge = Item(PremiumsDataCollection, "BaseEffIssueAgeKey")
            sBaseGender = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey")); //-- sBaseGender = Item(PremiumsDataCollection, "BaseGenderKey")
            sBaseTobacco = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey")); //-- sBaseTobacco = Item(PremiumsDataCollection, "BaseTobaccoKey")
            sBaseShortName = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseShortNameKey")); //-- sBaseShortName = Item(PremiumsDataCollection, "BaseShortNameKey")
            dBaseAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseAmountKey")); //-- dBaseAmount = Item(PremiumsDataCollection, "BaseAmountKey")
            sIllusProductShortName = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
            #endregion

            #region "Chase Skinny Tag Rule Code"
            // The rate table name is set only for the SLF_SSPPL product; for any other product
            // sRPU keeps its initial value.
            if (sIllusProductShortName == "SLF_SSPPL") //-- <Conditional_Start left="sIllusProductShortName" operator="=" right="SLF_SSPPL"  -->
            {
                sRestrictedPaidUpMap = System.Convert.ToString("SLF_SSPPL_RPU"); //-- <SetValue sRestrictedPaidUpMap = "SLF_SSPPL_RPU"  -->
            }
            sRPU = sRestrictedPaidUpMap;

            #endregion

            #region Calculate the COI Duration
            // The segment rules for the base short name supply the policy duration from which the
            // full base amount is paid up instead of a rate-based amount.
            mapRules = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, sBaseShortName);
            nCOIDurationFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(mapRules, "COIDurationFromMap"));
            #endregion
            nLoopStart = nOne;
            nLoopEnd = nYearsToIllustrate;
            COIRateArray = new List<double?>(AsHelper.ToInt(0));
            COIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
            // Both date arguments use the illustration effective date, so
            // IllustrationEffectiveDate must have a value or .Value throws
            // InvalidOperationException; the using block disposes the request once the array is
            // fetched.
            using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sRPU, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", sBaseGender);
                rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", sBaseTobacco);
                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", nBaseEffectiveIssueAge);
                // Rates are requested for durations 1 through nYearsToIllustrate, and the loop
                // below reads them by zero-based index, alongside the cash value rates.
                COIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, nLoopStart, nLoopEnd);
            }
            CSVRateArray = new List<double?>(AsHelper.ToInt(0));
            CSVRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
            // The stored value must be a List<double?> for this cast to succeed; the cast replaces
            // the empty list built just above.
            CSVRateArray = ((List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "CSVRateArrayKey")));
            // Pre-filled with zeros so that years which never reach the assignment below still
            // report zero.
            RPUAmountArray = new List<double?>(AsHelper.ToInt(nYearsToIllustrate));
            RPUAmountArray.AddRange(System.Linq.Enumerable.Repeat<double?>(dZero, AsHelper.ToInt(nYearsToIllustrate)));
            for (int nLoopCounter0 = 0; nLoopCounter0 < nYearsToIllustrate; ++nLoopCounter0)
            {
                nLoopCounter = nLoopCounter0; //-- <SetValue nLoopCounter = nLoopCounter0  -->
                // Policy duration is one-based: loop index 0 is duration 1.
                nPolicyDuration = nLoopCounter + nOne;
                if (nPolicyDuration >= nMinRPUDuration)
                {
                    // The two tests split eligible years at nCOIDurationFromMap, so each year from
                    // duration 9 on gets exactly one new amount; if the cutoff is 9 or less, every
                    // eligible year takes the full base amount.
                    if (nPolicyDuration < nCOIDurationFromMap)
                    {
                        dCSVRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)CSVRateArray, nLoopCounter));
                        dRPURate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)COIRateArray, nLoopCounter));
                        // The paid-up amount per 1000 of coverage is the cash value rate over the
                        // paid-up rate, times 1000, rounded to a whole number; for example, a cash
                        // value rate of 250 and a paid-up rate of 500 give 250 * 1000 / 500 = 500.
                        dRPUPerMille = AsHelper.ToDouble((object)AsHelper.Round(dCSVRate * 1000 / dRPURate, 0));
                        // Applies the per-mille figure to the base amount: with a base of 100000
                        // and 500 per mille, 100000 * .001 * 500 = 50000.
                        dRPUAmount = AsHelper.ToDouble((object)AsHelper.Round(dBaseAmount * .001 * dRPUPerMille, 0));
                    }
                    if (nPolicyDuration >= nCOIDurationFromMap)
                    {
                        // From the cutoff duration on, the paid-up amount is simply the base
                        // amount rounded to a whole number.
                        dRPUAmount = AsHelper.ToDouble((object)AsHelper.Round(dBaseAmount, 0));
                    }
                    RPUAmountArray[nLoopCounter] = dRPUAmount;
                }
            }
            // Both arrays are written back into the same collection that is returned, so callers
            // find the results under these keys.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "RPURateArrayKey", COIRateArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "RPUAmountArrayKey", RPUAmountArray);
            return PremiumsDataCollection;
        }
    }
}
