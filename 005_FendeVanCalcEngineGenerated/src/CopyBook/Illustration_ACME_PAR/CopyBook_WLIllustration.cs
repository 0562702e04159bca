/*
 * Runs a whole-life illustration calculation for one policy, keeping all working state in the
 * shared GeneratedContext and passing it through nested copybooks and Function_* steps. It loads
 * numeric constants and the policy GUID, then walks the illustration requests; only requests whose
 * PolicyGUID matches the policy are processed. For a matching request it builds input, segment,
 * role and premium dictionaries, and each step's returned dictionary replaces the genCtx field it
 * came from. When the stop option is maturity, it builds one dividends dictionary per matching
 * illustration basis and orders the scenarios. When the policy's GeneratedRequestType equals
 * ONE_INTEGER, it then calculates each scenario. After all requests it looks up segment rules and
 * runs the output data and output mapping copybooks, in that order, since each step reads keys
 * that earlier steps wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_PAR;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no state of its own: every value it computes lives on the GeneratedContext passed to
    /// Process, which is also what the nested copybooks read and write.
    /// </summary>
    public class CopyBook_WLIllustration : ICopybook
    {
        /// <summary>
        /// Expects illusCtx.Policy to be populated and genCtx.IllustrationRequest to be a list.
        /// Results are left on genCtx rather than returned, so callers read them from the context
        /// afterwards.
        /// </summary>
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            // One helper instance is fetched once and reused for every property read, collection
            // access and conversion in this method.
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();

            // Global Constants
            CopyBook_GlobalConstants_Numeric _GlobalConstants_Numeric = new CopyBook_GlobalConstants_Numeric();
            // Runs before anything else here, so genCtx fields it sets are in place before the
            // request loop starts.
            _GlobalConstants_Numeric.Process(illusCtx, genCtx);
            // Every request's PolicyGUID is compared against this value, and requests for any
            // other policy are skipped.
            genCtx.PolicyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));

            // Loop Setup
            genCtx.IllustrationRequestsLoop = genCtx.IllustrationRequest;

            #region LOOP: IllustrationRequestsLoop
            
            // The indexer is a genCtx field rather than a local, so nested copybooks that receive
            // genCtx can see the current position. The loop list is the same reference as
            // genCtx.IllustrationRequest. If it is empty or nothing matches, nothing below runs
            // until the post-loop steps, which then work with whatever genCtx already held.
            for (genCtx.IllustrationRequestsLoop_Indexer = 0; genCtx.IllustrationRequestsLoop_Indexer < genCtx.IllustrationRequestsLoop.Count; genCtx.IllustrationRequestsLoop_Indexer++) 
            {
                // Loop Details
                genCtx.IllustrationRequestObject = genCtx.IllustrationRequestsLoop[genCtx.IllustrationRequestsLoop_Indexer];
                // 'IllustrationRequestPolicyGUID' set to PolicyGUID from a IllustrationRequest object.
                genCtx.IllustrationRequestPolicyGUID = Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "PolicyGUID"));

                // ConditionBlock
                if (genCtx.IllustrationRequestPolicyGUID == genCtx.PolicyGUID) 
                {
                    // Global Constants - All Codes
                    CopyBook_GlobalConstants_AllCodes _GlobalConstants_AllCodes = new CopyBook_GlobalConstants_AllCodes();
                    // The code copybooks run once per matching request, not once per call, so
                    // their genCtx fields are refreshed for each request.
                    _GlobalConstants_AllCodes.Process(illusCtx, genCtx);

                    // Global Constants - IllusTxnCodes
                    CopyBook_GlobalConstants_IllusTxnCodes _GlobalConstants_IllusTxnCodes = new CopyBook_GlobalConstants_IllusTxnCodes();
                    // Runs after the all-codes copybook, so anything it writes to the same genCtx
                    // fields wins.
                    _GlobalConstants_IllusTxnCodes.Process(illusCtx, genCtx);

                    // Global Constants
                    CopyBook_GlobalConstants_Numeric _GlobalConstants_Numeric2 = new CopyBook_GlobalConstants_Numeric();
                    // Numeric constants are loaded again after the two code copybooks, so if those
                    // copybooks wrote the same numeric fields, the numeric values are the ones
                    // that remain.
                    _GlobalConstants_Numeric2.Process(illusCtx, genCtx);
                    // Re-reads the GUID from the policy, replacing whatever the copybooks above
                    // may have left in genCtx.PolicyGUID. The same value is then passed to the
                    // mini-calc, premium and coverage functions.
                    genCtx.PolicyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
                    
                    // A new dictionary per matching request keeps keys from an earlier request out
                    // of this one.
                    genCtx.IllustrationInputDataCollection = new Dictionary<string, object>();
                    
                    // 'IllustrationRequestGUID' set to IllustrationRequestGUID from a IllustrationRequest object.
                    genCtx.IllustrationRequestGUID = Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "IllustrationRequestGUID"));
                    // The request GUID is kept both on genCtx, where the basis loop filters on it,
                    // and in the input collection under its key.
                    ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationRequestGUIDKey", genCtx.IllustrationRequestGUID);
                    // Product short name is read from the policy, not from the request, so every
                    // request of the policy gets the same value.
                    genCtx.ProductShortName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
                    // The next entries copy stop option and dates in the same way: read from the
                    // request, kept on genCtx, then written under a matching Key name. Effective
                    // date and start date both come from the request's StartDate.
                    ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "ProductShortNameKey", genCtx.ProductShortName);
                    
                    // 'IllustrationStopOption' set to StopOption from a IllustrationRequest object.
                    genCtx.IllustrationStopOption = Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "StopOption"));
                    
                    // 'string value2key' straightforward map.
                    ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationStopOptionKey", genCtx.IllustrationStopOption);
                    
                    // 'IllustrationEffectiveDate' set to StartDate from a IllustrationRequest object.
                    genCtx.IllustrationEffectiveDate = ai.ConvertToDateTime(ai.GetProperty(genCtx.IllustrationRequestObject, "StartDate"));
                    
                    // 'date value2key' straightforward map.
                    ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationEffectiveDateKey", genCtx.IllustrationEffectiveDate);
                    
                    // 'IllustrationStartDate' set to StartDate from a IllustrationRequest object.
                    genCtx.IllustrationStartDate = ai.ConvertToDateTime(ai.GetProperty(genCtx.IllustrationRequestObject, "StartDate"));
                    
                    // 'date value2key' straightforward map.
                    ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationStartDateKey", genCtx.IllustrationStartDate);
                    
                    // 'IllustrationEndDate' set to EndDate from a IllustrationRequest object.
                    genCtx.IllustrationEndDate = ai.ConvertToDateTime(ai.GetProperty(genCtx.IllustrationRequestObject, "EndDate"));
                    
                    // 'date value2key' straightforward map.
                    ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationEndDateKey", genCtx.IllustrationEndDate);
                    
                    // Segments and roles start empty. The mini-calc call returns only a new input
                    // collection, so these two dictionary objects are what later calls such as
                    // CalcPremiums and GetCoverageByClient receive, unless SolveCoverage returns a
                    // replacement for segments.
                    genCtx.SegmentsDataCollection = new Dictionary<string, object>();
                    
                    // Roles are never reassigned in this method after this line; the same object
                    // is passed to every later call that takes roles.
                    genCtx.RolesDataCollection = new Dictionary<string, object>();
                    
                    // Call Function: WLIllustrationGetMiniCalcData
                    genCtx.IllustrationInputDataCollection = Function_WLIllustrationGetMiniCalcData.Execute(illusCtx, genCtx.PolicyGUID, genCtx.SegmentsDataCollection, genCtx.RolesDataCollection, genCtx.IllustrationInputDataCollection);
                    
                    // This empty dictionary is handed to GetPremiumsDataCollection, and that
                    // call's return value replaces it.
                    genCtx.PremiumsDataCollection = new Dictionary<string, object>();
                    
                    // Call Function: WLIllustrationGetPremiumsDataCollection
                    genCtx.PremiumsDataCollection = Function_WLIllustrationGetPremiumsDataCollection.Execute(illusCtx, genCtx.IllustrationInputDataCollection, genCtx.PremiumsDataCollection);
                    
                    // ConditionBlock
                    if (genCtx.IllustrationStopOption == genCtx.MATURITY_STOP_OPTION_CODE) 
                    { 
                        // BaseBlock

                        #region BaseBlock: GetIllustrationStopScenariosData
                        genCtx.IllustrationEffectiveDate = ai.ConvertToDateTime(ai.ItemAtIndex(genCtx.IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));

                        // Same pattern as the premiums collection: the empty dictionary is passed
                        // in and immediately replaced by the function's result.
                        genCtx.DividendsInputDataCollection = new Dictionary<string, object>();
                        // Call Function: WLIllustrationGetIllusTxnDividendsData
                        genCtx.DividendsInputDataCollection = Function_WLIllustrationGetIllusTxnDividendsData.Execute(illusCtx, genCtx.DividendsInputDataCollection, genCtx.IllustrationInputDataCollection);
                        // Copies the requested enhancement from the dividend inputs into the
                        // premiums collection under the same key name, so CalcPremiums receives
                        // it.
                        genCtx.RequestedEnhancement = ai.ToDouble(ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "RequestedEnhancementAmountKey"));
                        
                        // 'double value2key' straightforward map.
                        ai.CollectionSetValue(genCtx.PremiumsDataCollection, "RequestedEnhancementAmountKey", genCtx.RequestedEnhancement);
                        
                        // ArrayBlock: Dim/Copy string array DividendOptionArray.
                        genCtx.DividendOptionArray = new List<string>(ai.ToInt(0));
                        // With a count of zero, Enumerable.Repeat adds nothing, so the list is
                        // empty. The next line replaces it anyway.
                        genCtx.DividendOptionArray.AddRange(Enumerable.Repeat(Convert.ToString(""), ai.ToInt(0)));
                        // The cast throws InvalidCastException if the value under
                        // DividendOptionArrayKey is not a List<string>. A null value passes the
                        // cast and fails only when it is used.
                        genCtx.DividendOptionArray = (List<string>)ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "DividendOptionArrayKey");

                        // 'string value2key' straightforward map.
                        genCtx.DividendOption = Convert.ToString(ai.ItemAtIndex(genCtx.DividendOptionArray, 0));
                        // The option read at index 0 is stored as the initial dividend option.
                        // SolveTypeKey is then set to SOLVE_FOR_PREMIUM before CalcPremiums,
                        // whatever solve type the request asked for.
                        ai.CollectionSetValue(genCtx.PremiumsDataCollection, "InitialDividendOptionKey", genCtx.DividendOption);
                        
                        // 'string value2key' straightforward map.
                        ai.CollectionSetValue(genCtx.PremiumsDataCollection, "SolveTypeKey", genCtx.SOLVE_FOR_PREMIUM);
                        
                        // Call Function: WLIllustrationCalcPremiums
                        genCtx.PremiumsDataCollection = Function_WLIllustrationCalcPremiums.Execute(illusCtx, genCtx.PolicyGUID, genCtx.IllustrationEffectiveDate, genCtx.SegmentsDataCollection, genCtx.RolesDataCollection, genCtx.PremiumsDataCollection);
                        
                        // 'SolveType' set to SolveTypeKey from a IllustrationInputDataCollection object.
                        genCtx.SolveType = Convert.ToString(ai.ItemAtIndex(genCtx.IllustrationInputDataCollection, "SolveTypeKey"));

                        // ConditionBlock
                        if (genCtx.SolveType == genCtx.SOLVE_FOR_DEATH_BENEFIT) 
                        { 
                            // 'string value2key' straightforward map.
                            ai.CollectionSetValue(genCtx.PremiumsDataCollection, "SolveTypeKey", genCtx.SOLVE_FOR_DEATH_BENEFIT);

                            // ArrayBlock: Dim/Copy string array DividendOptionArray.
                            genCtx.DividendOptionArray = new List<string>(ai.ToInt(0));
                            // Same empty initialisation as before. The list is re-read from the
                            // dividend inputs, so the option passed to SolveCoverage comes from
                            // that collection's current entry at index 0.
                            genCtx.DividendOptionArray.AddRange(Enumerable.Repeat(Convert.ToString(""), ai.ToInt(0)));
                            // Reached only when the input collection's SolveTypeKey equals
                            // SOLVE_FOR_DEATH_BENEFIT. In that case the premiums collection's
                            // solve type is switched from premium to death benefit before the
                            // coverage solve.
                            genCtx.DividendOptionArray = (List<string>)ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "DividendOptionArrayKey");

                            // 'string value2key' straightforward map.
                            genCtx.DividendOption = Convert.ToString(ai.ItemAtIndex(genCtx.DividendOptionArray, 0));

                            // Call Function: WLIllustrationSolveCoverage
                            genCtx.FunctionOutputCollection = Function_WLIllustrationSolveCoverage.Execute(illusCtx, genCtx.PolicyGUID, genCtx.IllustrationEffectiveDate, genCtx.DividendOption, genCtx.SegmentsDataCollection, genCtx.RolesDataCollection, genCtx.PremiumsDataCollection);
                            // SolveCoverage returns a wrapper dictionary, and both results must be
                            // unpacked from it. Segments is replaced here, so later calls see the
                            // solved segments, not the ones from the mini-calc.
                            genCtx.SegmentsDataCollection = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.FunctionOutputCollection, "SegmentsDataCollectionKey");
                            // Premiums is unpacked from the same wrapper. Later steps therefore
                            // build on the coverage-solved premiums.
                            genCtx.PremiumsDataCollection = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.FunctionOutputCollection, "PremiumsDataCollectionKey");
                        }
                        
                        // Call Function: WLIllustrationCalcMaxPlusPayment
                        genCtx.PremiumsDataCollection = Function_WLIllustrationCalcMaxPlusPayment.Execute(illusCtx, genCtx.IllustrationEffectiveDate, genCtx.PremiumsDataCollection);
                        
                        // Call Function: WLIllustrationCalcMaxEnhancement
                        genCtx.FunctionOutputCollection = Function_WLIllustrationCalcMaxEnhancement.Execute(illusCtx, genCtx.IllustrationEffectiveDate, genCtx.DividendsInputDataCollection, genCtx.PremiumsDataCollection);
                        // CalcMaxEnhancement also returns a wrapper. Both dividend inputs and
                        // premiums are replaced, and GetDividendsRatesData then builds on these
                        // values.
                        genCtx.DividendsInputDataCollection = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.FunctionOutputCollection, "DividendsInputDataCollectionKey");
                        // Each cast throws if the wrapper holds a value of another type under the
                        // key.
                        genCtx.PremiumsDataCollection = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.FunctionOutputCollection, "PremiumsDataCollectionKey");
                        
                        // Call Function: WLIllustrationCalcGCSV
                        genCtx.PremiumsDataCollection = Function_WLIllustrationCalcGCSV.Execute(illusCtx, genCtx.IllustrationEffectiveDate, genCtx.PremiumsDataCollection);
                        
                        // Call Function: WLIllustrationGetCoverageByClient
                        genCtx.PremiumsDataCollection = Function_WLIllustrationGetCoverageByClient.Execute(illusCtx, genCtx.SegmentsDataCollection, genCtx.RolesDataCollection, genCtx.PremiumsDataCollection);
                        
                        // Call Function: WLIllustrationGetDividendsRatesData
                        genCtx.DividendsInputDataCollection = Function_WLIllustrationGetDividendsRatesData.Execute(illusCtx, genCtx.DividendsInputDataCollection, genCtx.IllustrationInputDataCollection, genCtx.PremiumsDataCollection);
                        
                        // 'Zero' set to ZERO_INTEGER from GeneratedContext.
                        genCtx.ScenarioNumber = genCtx.ZERO_INTEGER;
                        
                        // ArrayBlock: Dim/Copy int array ScenarioNumberArray.
                        genCtx.ScenarioNumberArray = new List<int?>(ai.ToInt(0));
                        // The repeat count is zero, so the scenario order list starts empty.
                        // ScenarioNumber starts from ZERO_INTEGER and is raised once per matching
                        // basis.
                        genCtx.ScenarioNumberArray.AddRange(Enumerable.Repeat(new int?(0), ai.ToInt(0)));
                        
                        // Collects one dividends dictionary per scenario number. After the basis
                        // loop it also holds NumberOfScenariosKey and ScenarioNumberArrayKey.
                        genCtx.ScenariosOutputArraysCollection = new Dictionary<string, object>();
                        // Bases come from the policy's first illustration request, not from the
                        // current one. The GUID filter inside the loop keeps only the bases that
                        // belong to the current request. First() throws InvalidOperationException
                        // if the policy has no requests.
                        genCtx.IllustrationBasisLoop = illusCtx.Policy.IllustrationRequests.First().IllustrationBases;

                        #region LOOP: IllustrationBasisLoop
                        
                        // Only bases whose IllustrationRequestGUID equals the current request's
                        // GUID become scenarios; the others are skipped without a number.
                        for (genCtx.IllustrationBasisLoop_Indexer = 0; genCtx.IllustrationBasisLoop_Indexer < genCtx.IllustrationBasisLoop.Count; genCtx.IllustrationBasisLoop_Indexer++) 
                        {
                            // Loop Details
                            genCtx.IllustrationBasisObject = genCtx.IllustrationBasisLoop[genCtx.IllustrationBasisLoop_Indexer];
                            // 'IllustrationBasisRequestGUID' set to IllustrationRequestGUID from a IllustrationBasis object.
                            genCtx.IllustrationBasisRequestGUID = Convert.ToString(ai.GetProperty(genCtx.IllustrationBasisObject, "IllustrationRequestGUID"));

                            // ConditionBlock
                            if (genCtx.IllustrationBasisRequestGUID == genCtx.IllustrationRequestGUID) 
                            { 
                                // Numbers matching bases consecutively in list order. For example,
                                // three matching bases get 1, 2 and 3 when ZERO_INTEGER is 0.
                                genCtx.ScenarioNumber = genCtx.ScenarioNumber + 1;

                                // A fresh dictionary per basis means each scenario gets its own
                                // collection rather than sharing the previous one.
                                genCtx.DividendsDataCollection = new Dictionary<string, object>();

                                // 'AnchorBasisIndicator_Return' set to AnchorBasisIndicator from a IllustrationBasisObject object.
                                genCtx.AnchorBasisIndicator = ai.ToInt(ai.GetProperty(genCtx.IllustrationBasisObject, "AnchorBasisIndicator"));
                                
                                // 'int value2key' straightforward map.
                                ai.CollectionSetValue(genCtx.DividendsDataCollection, "AnchorBasisIndicatorKey", genCtx.AnchorBasisIndicator);
                                
                                // 'IllustrationBasisGUID' set to IllustrationBasisGUID from a IllustrationBasisObject object.
                                genCtx.IllustrationBasisGUID = Convert.ToString(ai.GetProperty(genCtx.IllustrationBasisObject, "IllustrationBasisGUID"));
                                // The basis GUID is stored here so the calculation loop can
                                // recover it from the scenario's dictionary by scenario number
                                // alone.
                                ai.CollectionSetValue(genCtx.DividendsDataCollection, "IllustrationBasisGUIDKey", genCtx.IllustrationBasisGUID);
                                
                                // Call Function: WLIllustrationInitDividendArrays
                                genCtx.DividendsDataCollection = Function_WLIllustrationInitDividendArrays.Execute(illusCtx, genCtx.DividendsDataCollection, genCtx.DividendsInputDataCollection, genCtx.PremiumsDataCollection);
                                // The scenario dictionary is stored even if the anchor indicator
                                // matches neither check below. Such a scenario is never added to
                                // the order list, so it is not counted and not calculated.
                                ai.CollectionSetValue(genCtx.ScenariosOutputArraysCollection, genCtx.ScenarioNumber, genCtx.DividendsDataCollection);

                                #region TURBO: if-1
                                
                                // Triggered (anchor) scenarios go to the front of the order list,
                                // so the calculation loop handles them before the others.
                                if (genCtx.AnchorBasisIndicator == genCtx.TRIGGERED) 
                                { 
                                    // 'ScenarioNumber' set to ScenarioNumber from a genCtx object.
                                    genCtx.ScenarioNumberArray = ai.DeepClone(genCtx.ScenarioNumberArray);
                                    // Worked example: indicators NOT_TRIGGERED, TRIGGERED,
                                    // NOT_TRIGGERED for scenarios 1, 2, 3 give [1], then [2, 1],
                                    // then [2, 1, 3]. With two triggered bases, the later one ends
                                    // up first.
                                    ai.InsertItemAt(genCtx.ScenarioNumberArray, 0, genCtx.ScenarioNumber);
                                }
                                
                                #endregion // TURBO: if-1

                                #region TURBO: if-1
                                
                                // Non-triggered scenarios keep their numbering order at the end of
                                // the list.
                                if (genCtx.AnchorBasisIndicator == genCtx.NOT_TRIGGERED) 
                                { 
                                    // 'ScenarioNumber' set to ScenarioNumber from a genCtx object.
                                    genCtx.ScenarioNumberArray.Add(new int?(genCtx.ScenarioNumber));
                                }
                                
                                #endregion // TURBO: if-1
                            }
                        }
                        
                        #endregion // LOOP: IllustrationBasisLoop
                        
                        // Counts only scenarios placed in the order list, not every dictionary
                        // stored in the scenario collection.
                        genCtx.NumberOfScenarios = genCtx.ScenarioNumberArray.Count;
                        
                        // 'int value2key' straightforward map.
                        ai.CollectionSetValue(genCtx.ScenariosOutputArraysCollection, "NumberOfScenariosKey", genCtx.NumberOfScenarios);
                        
                        // The order list and count are stored with the scenario dictionaries for
                        // the output copybooks that receive genCtx.
                        ai.CollectionSetValue(genCtx.ScenariosOutputArraysCollection, "ScenarioNumberArrayKey", genCtx.ScenarioNumberArray);
                        // The calculation block runs only when this policy field converts to
                        // ONE_INTEGER. Otherwise scenarios are set up but never calculated. The
                        // loop below reuses IllustrationBasisLoop_Indexer as a position in the
                        // order list, from 0 to NumberOfScenarios - 1.
                        genCtx.GeneratedRequestType = ai.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "GeneratedRequestType"));

                        // ConditionBlock
                        if (genCtx.GeneratedRequestType == genCtx.ONE_INTEGER) 
                        { 
                            // BaseBlock

                            #region BaseBlock: CalcScenarios
                            // Illustration Base Loop Setup

                            #region LOOP: Scenarios-First
                            
                            for (genCtx.IllustrationBasisLoop_Indexer = 0; genCtx.IllustrationBasisLoop_Indexer < genCtx.NumberOfScenarios; genCtx.IllustrationBasisLoop_Indexer++) 
                            {
                                // Loop Details
                                // 'ScenarioIndex' set to _Indexer from a Scenarios-First object.
                                genCtx.ScenarioIndex = genCtx.IllustrationBasisLoop_Indexer;
                                // Maps the loop position to a scenario number. With the order [2,
                                // 1, 3], position 0 gives scenario 2.
                                genCtx.ScenarioNumber = ai.ToInt(ai.ItemAtIndex(genCtx.ScenarioNumberArray, genCtx.ScenarioIndex));

                                // This empty dictionary is replaced at once by the stored
                                // dictionary for the scenario.
                                genCtx.DividendsDataCollection = new Dictionary<string, object>();

                                // 'ScenariosOutputArraysCollection_GetIll' set to ScenarioNumber as an Index from a ScenariosOutputArraysCollection object.
                                genCtx.DividendsDataCollection = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.ScenariosOutputArraysCollection, genCtx.ScenarioNumber);
                                // Recovers the basis GUID stored during setup; every dividend
                                // calculation call for this scenario receives it.
                                genCtx.IllustrationBasisGUID = Convert.ToString(ai.ItemAtIndex(genCtx.DividendsDataCollection, "IllustrationBasisGUIDKey"));

                                // ArrayBlock: Dim/Copy string array OriginalDividendOptionArray.
                                genCtx.OriginalDividendOptionArray = new List<string>(ai.ToInt(0));
                                // Zero-length initialisation again; the stored original list
                                // replaces it on the next line.
                                genCtx.OriginalDividendOptionArray.AddRange(Enumerable.Repeat(Convert.ToString(""), ai.ToInt(0)));
                                // The cast throws if OriginalDividendOptionArrayKey holds anything
                                // other than a List<string>.
                                genCtx.OriginalDividendOptionArray = (List<string>)ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "OriginalDividendOptionArrayKey");

                                // ArrayBlock: Dim/Copy string array DividendOptionArray.
                                genCtx.DividendOptionArray = new List<string>(genCtx.OriginalDividendOptionArray);
                                // Each scenario gets a new list copied from the original option
                                // array. If an earlier scenario's functions changed the list
                                // object under DividendOptionArrayKey, those changes do not carry
                                // into this one. The order of the calls below matters: withdrawal
                                // solving runs before the switch-to-cash solve, and loan solving
                                // runs after it.
                                ai.CollectionSetValue(genCtx.DividendsInputDataCollection, "DividendOptionArrayKey", genCtx.DividendOptionArray);

                                // Call Function: WLIllustrationCalcBaseDividends
                                genCtx.DividendsDataCollection = Function_WLIllustrationCalcBaseDividends.Execute(illusCtx, genCtx.DividendsInputDataCollection, genCtx.DividendsDataCollection, genCtx.PremiumsDataCollection, genCtx.IllustrationBasisGUID);

                                // Call Function: WLIllustrationSolvePremiumOffsetYear
                                genCtx.DividendsDataCollection = Function_WLIllustrationSolvePremiumOffsetYear.Execute(illusCtx, genCtx.DividendsInputDataCollection, genCtx.DividendsDataCollection, genCtx.PremiumsDataCollection, genCtx.IllustrationBasisGUID);
                                // 'DistributionType' set to DistributionTypeKey from a DividendsInputDataCollection object.
                                genCtx.DistributionType = Convert.ToString(ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "DistributionTypeKey"));

                                // ConditionBlock
                                if (genCtx.DistributionType == genCtx.LEVEL_MAXIMUM_WITHDRAWAL_DISTRIBUTION_CODE) 
                                { 
                                    // Call Function: WLIllustrationSolveWDLoans
                                    genCtx.DividendsDataCollection = Function_WLIllustrationSolveWDLoans.Execute(illusCtx, genCtx.DividendsInputDataCollection, genCtx.DividendsDataCollection, genCtx.PremiumsDataCollection, genCtx.IllustrationBasisGUID);
                                }

                                // 'SwitchToCashMethod' set to SwitchToCashMethodKey from a DividendsInputDataCollection object.
                                genCtx.SwitchToCashMethod = Convert.ToString(ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "SwitchToCashMethodKey"));

                                // ConditionBlock
                                if (genCtx.SwitchToCashMethod != genCtx.NOT_APPLIES) 
                                { 
                                    // Call Function: WLIllustrationSolveSwitchToCashYear
                                    genCtx.DividendsDataCollection = Function_WLIllustrationSolveSwitchToCashYear.Execute(illusCtx, genCtx.DividendsInputDataCollection, genCtx.DividendsDataCollection, genCtx.PremiumsDataCollection, genCtx.IllustrationBasisGUID);
                                }

                                // ConditionBlock
                                if (genCtx.DistributionType == genCtx.SPECIFIED_LOAN_DISTRIBUTION_CODE || genCtx.DistributionType == genCtx.LEVEL_MAXIMUM_LOAN_DISTRIBUTION_CODE) 
                                { 
                                    // Call Function: WLIllustrationSolveWDLoans
                                    genCtx.DividendsDataCollection = Function_WLIllustrationSolveWDLoans.Execute(illusCtx, genCtx.DividendsInputDataCollection, genCtx.DividendsDataCollection, genCtx.PremiumsDataCollection, genCtx.IllustrationBasisGUID);
                                }
                                // Reads back the indicator stored during setup. If a step above
                                // wrote a different value under the key, that value decides
                                // whether the anchor steps run.
                                genCtx.AnchorBasisIndicator = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsDataCollection, "AnchorBasisIndicatorKey"));

                                #region TURBO: if-1
                                
                                // Only triggered scenarios run validation, anchor transfer and
                                // commissions. Because they come first in the order, the later
                                // scenarios receive the dividend inputs and premiums that these
                                // steps produce.
                                if (genCtx.AnchorBasisIndicator == genCtx.TRIGGERED) 
                                { 
                                    // Call Function: WLIllustrationValidateScenario
                                    genCtx.PremiumsDataCollection = Function_WLIllustrationValidateScenario.Execute(illusCtx, genCtx.PremiumsDataCollection, genCtx.SegmentsDataCollection, genCtx.DividendsInputDataCollection, genCtx.DividendsDataCollection);
                                    // TransferAnchorBasis returns a wrapper holding both updated
                                    // collections, and the next two lines unpack them.
                                    genCtx.FunctionOutputCollection = Function_WLIllustrationTransferAnchorBasis.Execute(illusCtx, genCtx.DividendsInputDataCollection, genCtx.DividendsDataCollection, genCtx.PremiumsDataCollection);
                                    // Dividend inputs replaced here are what every later scenario
                                    // reads, including its OriginalDividendOptionArrayKey and
                                    // DistributionTypeKey.
                                    genCtx.DividendsInputDataCollection = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.FunctionOutputCollection, "DividendsInputDataCollectionKey");
                                    // Premiums replaced here feed CalcCommissions next and every
                                    // later scenario. The totals steps then pass
                                    // DividendsDataCollection by ref, so those calls can swap the
                                    // dictionary in genCtx directly while returning premiums.
                                    genCtx.PremiumsDataCollection = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.FunctionOutputCollection, "PremiumsDataCollectionKey");

                                    // Call Function: WLIllustrationCalcCommissions
                                    genCtx.PremiumsDataCollection = Function_WLIllustrationCalcCommissions.Execute(illusCtx, genCtx.IllustrationEffectiveDate, genCtx.PremiumsDataCollection, genCtx.SegmentsDataCollection, genCtx.DividendsInputDataCollection, genCtx.DividendsDataCollection);
                                }
                                
                                #endregion // TURBO: if-1

                                // Call Function: WLIllustrationCalcTotalNCPI
                                genCtx.PremiumsDataCollection = Function_WLIllustrationCalcTotalNCPI.Execute(illusCtx, ref genCtx.DividendsDataCollection, genCtx.PremiumsDataCollection);
                                
                                // Call Function: WLIllustrationCalcTotalACB
                                genCtx.DividendsDataCollection = Function_WLIllustrationCalcTotalACB.Execute(illusCtx, genCtx.DividendsInputDataCollection, genCtx.DividendsDataCollection, genCtx.PremiumsDataCollection);
                                
                                // Call Function: WLIllustrationCalcCSV
                                genCtx.DividendsDataCollection = Function_WLIllustrationCalcCSV.Execute(illusCtx, genCtx.DividendsDataCollection, genCtx.PremiumsDataCollection);
                                
                                // Call Function: WLIllustrationCalcIRR
                                genCtx.PremiumsDataCollection = Function_WLIllustrationCalcIRR.Execute(illusCtx, ref genCtx.DividendsDataCollection, genCtx.PremiumsDataCollection);
                                // Replaces the setup-time dictionary for this scenario number with
                                // the calculated one.
                                ai.CollectionSetValue(genCtx.ScenariosOutputArraysCollection, genCtx.ScenarioNumber, genCtx.DividendsDataCollection);
                            }
                            
                            #endregion // LOOP: Scenarios-First
                            #endregion // BaseBlock: CalcScenarios
                        }
                        #endregion // BaseBlock: GetIllustrationStopScenariosData
                    }
                }
            }
            
            #endregion // LOOP: IllustrationRequestsLoop
            // Runs once after all requests. It reads the premiums collection left by the last
            // matching request; if no request matched, it reads whatever genCtx held before this
            // method.
            genCtx.SegmentShortName = Convert.ToString(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseShortNameKey"));

            // Call Function: WLIllustrationGetSegmentsRules
            genCtx.SegmentRulesMap = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, genCtx.SegmentShortName);

            // GetOutputData
            CopyBook_WLIllustrationGetOutputData _WLIllustrationGetOutputData = new CopyBook_WLIllustrationGetOutputData();
            // Output data runs before output mapping, because both read the state this method left
            // on genCtx.
            _WLIllustrationGetOutputData.Process(illusCtx, genCtx);

            // GetOutputMapping
            CopyBook_WLIllustrationGetOutputMapping _WLIllustrationGetOutputMapping = new CopyBook_WLIllustrationGetOutputMapping();
            // The mapping runs last and works with genCtx as the output data copybook left it.
            _WLIllustrationGetOutputMapping.Process(illusCtx, genCtx);
        }

    }
}
