/*
 * Runs the WL illustration for one policy. It reads the policy GUID and walks the request list;
 * for each request carrying that GUID it loads the shared constants, builds an input dictionary
 * and passes premium data through a fixed chain of functions. All state lives in fields of the
 * generated context, including the loop index and the current request, so every called copybook
 * and function sees it. The output copybooks run once after the loop, whether or not any request
 * matched.
 */
using System;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPPL;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPPL
{
    public class CopyBook_WLIllustration: ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            genCtx.PolicyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));

            genCtx.IllustrationRequestsLoop = genCtx.IllustrationRequest;
            // The index lives in genCtx, so called code that changes
            // IllustrationRequestsLoop_Indexer changes which request comes next. Count is read
            // again on each pass.
            for (genCtx.IllustrationRequestsLoop_Indexer = 0; genCtx.IllustrationRequestsLoop_Indexer < genCtx.IllustrationRequestsLoop.Count; genCtx.IllustrationRequestsLoop_Indexer++)
            {
                genCtx.IllustrationRequestObject = genCtx.IllustrationRequestsLoop[genCtx.IllustrationRequestsLoop_Indexer];
                genCtx.IllustrationRequestPolicyGUID = Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "PolicyGUID"));
                // String == is ordinal and case-sensitive, so GUID texts that differ only in
                // letter case do not match and that request is skipped.
                if (genCtx.IllustrationRequestPolicyGUID == genCtx.PolicyGUID)
                {

                    // The constants are set only here, when a request matches, and the checks
                    // below read MATURITY_STOP_OPTION_CODE, SOLVE_FOR_PREMIUM,
                    // SOLVE_FOR_DEATH_BENEFIT and NOT_APPLIES from genCtx.
                    new CopyBook_GlobalConstants_AllCodes().Process(illusCtx, genCtx);

                    new CopyBook_GlobalConstants_IllusTxnCodes().Process(illusCtx, genCtx);

                    new CopyBook_GlobalConstants_Numeric().Process(illusCtx, genCtx);

                    genCtx.PolicyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
                    // Each matching request gets a new dictionary, so keys from an earlier request
                    // do not carry into this one.
                    genCtx.IllustrationInputDataCollection = new Dictionary<string, object>();
                    genCtx.IllustrationRequestGUID = Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "IllustrationRequestGUID"));
                    ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationRequestGUIDKey", genCtx.IllustrationRequestGUID);
                    genCtx.ProductShortName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
                    ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "ProductShortNameKey", genCtx.ProductShortName);
                    genCtx.IllustrationStopOption = Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "StopOption"));
                    ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationStopOptionKey", genCtx.IllustrationStopOption);
                    // The effective date and the start date both come from the request's
                    // StartDate, so they start equal.
                    genCtx.IllustrationEffectiveDate = ai.ConvertToDateTime(ai.GetProperty(genCtx.IllustrationRequestObject, "StartDate"));
                    ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationEffectiveDateKey", genCtx.IllustrationEffectiveDate);
                    genCtx.IllustrationStartDate = ai.ConvertToDateTime(ai.GetProperty(genCtx.IllustrationRequestObject, "StartDate"));
                    ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationStartDateKey", genCtx.IllustrationStartDate);
                    genCtx.IllustrationEndDate = ai.ConvertToDateTime(ai.GetProperty(genCtx.IllustrationRequestObject, "EndDate"));
                    ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationEndDateKey", genCtx.IllustrationEndDate);
                    // Segments and roles start empty and go to
                    // Function_WLIllustrationGetMiniCalcData with the input collection. The
                    // dictionary it returns replaces genCtx.IllustrationInputDataCollection, and
                    // the later functions read all three.
                    genCtx.SegmentsDataCollection = new Dictionary<string, object>();
                    genCtx.RolesDataCollection = new Dictionary<string, object>();
                    genCtx.IllustrationInputDataCollection = Function_WLIllustrationGetMiniCalcData.Execute(illusCtx, genCtx.PolicyGUID, genCtx.SegmentsDataCollection, genCtx.RolesDataCollection, genCtx.IllustrationInputDataCollection);
                    genCtx.PremiumsDataCollection = new Dictionary<string, object>();
                    genCtx.PremiumsDataCollection = Function_WLIllustrationGetPremiumsDataCollection.Execute(illusCtx, genCtx.IllustrationInputDataCollection, genCtx.PremiumsDataCollection);
                    // Only the maturity stop option "03" is calculated. Any other value, such as
                    // "01" or "3", leaves this request with only the mini-calc and premium
                    // collections.
                    if (genCtx.IllustrationStopOption == genCtx.MATURITY_STOP_OPTION_CODE)
                    {
                        // Set the illustration effective date to the input effective date.
                        genCtx.IllustrationEffectiveDate = ai.ConvertToDateTime(ai.ItemAtIndex(genCtx.IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
                        ai.CollectionSetValue(genCtx.PremiumsDataCollection, "SolveTypeKey", genCtx.SOLVE_FOR_PREMIUM);
                        genCtx.PremiumsDataCollection = Function_WLIllustrationCalcPremiums.Execute(illusCtx, genCtx.PolicyGUID, genCtx.IllustrationEffectiveDate, genCtx.SegmentsDataCollection, genCtx.RolesDataCollection, genCtx.PremiumsDataCollection);
                        // SolveType is read from the input collection, not from the premiums
                        // collection just written, so the "02" set above does not decide this
                        // test.
                        genCtx.SolveType = Convert.ToString(ai.ItemAtIndex(genCtx.IllustrationInputDataCollection, "SolveTypeKey"));
                        if (genCtx.SolveType == genCtx.SOLVE_FOR_DEATH_BENEFIT)
                        {
                            ai.CollectionSetValue(genCtx.PremiumsDataCollection, "SolveTypeKey", genCtx.SOLVE_FOR_DEATH_BENEFIT);
                            genCtx.DividendOption = genCtx.NOT_APPLIES;
                            genCtx.FunctionOutputCollection = Function_WLIllustrationSolveCoverage.Execute(illusCtx, genCtx.PolicyGUID, genCtx.IllustrationEffectiveDate, genCtx.DividendOption, genCtx.SegmentsDataCollection, genCtx.RolesDataCollection, genCtx.PremiumsDataCollection);
                            // Both collections come back in one dictionary and are unpacked by
                            // key. The cast throws InvalidCastException if the stored object is
                            // not a Dictionary<string, object>.
                            genCtx.SegmentsDataCollection = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.FunctionOutputCollection, "SegmentsDataCollectionKey");
                            genCtx.PremiumsDataCollection = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.FunctionOutputCollection, "PremiumsDataCollectionKey");
                        }

                        // Each step receives the premiums collection returned by the step before,
                        // so the order of these calls decides the data each one sees.
                        genCtx.PremiumsDataCollection = Function_WLIllustrationCalcTotalNCPI.Execute(illusCtx, genCtx.PremiumsDataCollection);
                        genCtx.PremiumsDataCollection = Function_WLIllustrationCalcTotalACB.Execute(illusCtx, genCtx.PremiumsDataCollection);
                        genCtx.PremiumsDataCollection = Function_WLIllustrationCalcTotalCDA.Execute(illusCtx, genCtx.PremiumsDataCollection);
                        genCtx.PremiumsDataCollection = Function_WLIllustrationCalcCSV.Execute(illusCtx, genCtx.PremiumsDataCollection, genCtx.IllustrationEffectiveDate);
                        genCtx.PremiumsDataCollection = Function_WLIllustrationCalcRPU.Execute(illusCtx, genCtx.PremiumsDataCollection, genCtx.IllustrationEffectiveDate);
                        genCtx.PremiumsDataCollection = Function_WLIllustrationCalcIRR.Execute(illusCtx, genCtx.PremiumsDataCollection);
                        genCtx.PremiumsDataCollection = Function_WLIllustrationGetCoverageByClient.Execute(illusCtx, genCtx.SegmentsDataCollection, genCtx.RolesDataCollection, genCtx.PremiumsDataCollection);
                        genCtx.PremiumsDataCollection = Function_WLIllustrationCalcQuickCompare.Execute(illusCtx, genCtx.PolicyGUID, genCtx.IllustrationEffectiveDate, genCtx.PremiumsDataCollection);
                        genCtx.PremiumsDataCollection = Function_WLIllustrationCalcCommissions.Execute(illusCtx, genCtx.IllustrationInputDataCollection, genCtx.IllustrationEffectiveDate, genCtx.PremiumsDataCollection, genCtx.SegmentsDataCollection);
                        genCtx.PremiumsDataCollection = Function_WLIllustrationValidateScenario.Execute(illusCtx, genCtx.SegmentsDataCollection, genCtx.PremiumsDataCollection);
                    }
                }

            }

            // These run once after the loop, so they see only the collections and fields left by
            // the last matching request.
            new CopyBook_WLIllustrationGetOutputData().Process(illusCtx, genCtx);
            new CopyBook_WLIllustrationGetOutputMapping().Process(illusCtx, genCtx);
        }
    }
}
