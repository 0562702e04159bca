/*
 * Runs the CII illustration for the illustration request that belongs to the current policy, then
 * runs a fixed chain of premium calculations on the result. Every step reads and writes the shared
 * GeneratedContext, so values pass between steps through genCtx fields and the string-keyed
 * dictionaries it holds. For each matching request, the loop builds a fresh input dictionary and
 * then solves either for premium or for coverage. After the loop, each calculation function takes
 * the premium dictionary and returns the replacement, so their order matters. The output copybooks
 * run last, once the premium dictionary is complete.
 */
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library;
using System.Diagnostics;
using System.Dynamic;
using FendeVan.Engine.Library.Helpers;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_CII;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_CII;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_CII
{
    public class CopyBook_CIIIllustration : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
			#region AsHelper Declarations
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();
			#endregion
			#region Step_150
			// This GUID is the key the loop uses to pick requests, so it has to be read before the
			// loop starts.
			genCtx.PolicyGUID = System.Convert.ToString((NinjectKernelHelper.GetKernel().Get<IPolicyTool>()).GetPolicyField(illusCtx.Policy, "PolicyGUID"));
            #endregion

			#region Step_151
			genCtx.IllustrationRequestsLoop = genCtx.IllustrationRequest;

			// The loop index lives in genCtx, not in a local variable, so any copybook or function
			// that receives genCtx during the loop can see the current position.
			for(genCtx.IllustrationRequestsLoop_Indexer = 0; genCtx.IllustrationRequestsLoop_Indexer < genCtx.IllustrationRequestsLoop.Count; genCtx.IllustrationRequestsLoop_Indexer++)
			#endregion
			{
				#region Step_152
				genCtx.IllustrationRequestObject = genCtx.IllustrationRequestsLoop[genCtx.IllustrationRequestsLoop_Indexer];
				#endregion
				#region Step_153
				genCtx.IllustrationRequestPolicyGUID = System.Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "PolicyGUID"));
				#endregion

				#region Step_154
				// Requests for other policies are skipped without any effect. If several requests
				// match, each one overwrites the same genCtx fields, and the steps after the loop
				// see only what the last match left. If none match, those steps work on whatever
				// genCtx already held when this method was called.
				if (genCtx.IllustrationRequestPolicyGUID == genCtx.PolicyGUID)
				#endregion
				{
					#region Step_207
					// The constants copybooks run once for each matching request, before the
					// solve-type comparisons below. If no request matches, they never run in this
					// method.
					new CopyBook_GlobalConstants_AllCodes().Process(illusCtx, genCtx);
					#endregion
					#region Step_208
					new CopyBook_GlobalConstants_Numeric().Process(illusCtx, genCtx);
					#endregion
					#region Step_155
					genCtx.PolicyGUID = System.Convert.ToString((NinjectKernelHelper.GetKernel().Get<IPolicyTool>()).GetPolicyField(illusCtx.Policy, "PolicyGUID"));
                    #endregion
					#region Step_156
					// A new dictionary is created for each request, so keys from an earlier
					// matching request do not carry over.
					genCtx.IllustrationInputDataCollection = new System.Collections.Generic.Dictionary<System.String, System.Object>();
					#endregion
					#region Step_157
					genCtx.IllustrationRequestGUID = System.Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "IllustrationRequestGUID"));
					#endregion
					#region Step_158
					ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationRequestGUIDKey", genCtx.IllustrationRequestGUID);
					#endregion
					#region Step_159
					genCtx.ProductShortName = System.Convert.ToString((NinjectKernelHelper.GetKernel().Get<IPolicyTool>()).GetPolicyField(illusCtx.Policy, "ProductShortName"));
                    #endregion
					#region Step_160
					ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "ProductShortNameKey", genCtx.ProductShortName);
					#endregion
					#region Step_161
					genCtx.IllustrationStopOption = System.Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "StopOption"));
					#endregion
					#region Step_162
					ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationStopOptionKey", genCtx.IllustrationStopOption);
					#endregion
					#region Step_163
					genCtx.IllustrationEffectiveDate = ai.ConvertToDateTime(ai.GetProperty(genCtx.IllustrationRequestObject, "StartDate"));
					#endregion
					#region Step_164
					ai.CollectionSetValue(genCtx.IllustrationInputDataCollection, "IllustrationEffectiveDateKey", genCtx.IllustrationEffectiveDate);
					#endregion
					#region Step_166
					// These three empty dictionaries are passed to the input function and then to
					// the solve functions. Only the input dictionary is reassigned from that
					// function's return value.
					genCtx.SegmentsDataCollection = new System.Collections.Generic.Dictionary<System.String, System.Object>();
					#endregion
					#region Step_167
					genCtx.RolesDataCollection = new System.Collections.Generic.Dictionary<System.String, System.Object>();
					#endregion
					#region Step_168
					genCtx.PremiumsDataCollection = new System.Collections.Generic.Dictionary<System.String, System.Object>();
					#endregion
					#region Step_169
					genCtx.IllustrationInputDataCollection = Function_CIIIllustrationGetIllustrationInputData.Execute(illusCtx, genCtx.IllustrationInputDataCollection, genCtx.SegmentsDataCollection, genCtx.RolesDataCollection, genCtx.PremiumsDataCollection);
					#endregion
					#region Step_170
					// The effective date is read again because the input function returns the
					// dictionary that replaces the one seeded above.
					genCtx.IllustrationEffectiveDate = ai.ConvertToDateTime(ai.ItemAtIndex(genCtx.IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
					#endregion
					#region Step_172
					genCtx.SolveType = System.Convert.ToString(ai.ItemAtIndex(genCtx.IllustrationInputDataCollection, "SolveTypeKey"));
					#endregion

					#region Step_175
					// Two separate checks are used here rather than an else branch. If SolveType
					// matches neither constant, PremiumsDataCollection stays the empty dictionary
					// created at Step_168.
					if (genCtx.SolveType == genCtx.SOLVE_FOR_PREMIUM)
					#endregion
					{
						#region Step_176
						genCtx.PremiumsDataCollection = Function_CIIIllustrationSolvePremium.Execute(illusCtx, genCtx.IllustrationInputDataCollection, genCtx.SegmentsDataCollection, genCtx.RolesDataCollection, genCtx.PremiumsDataCollection);
						#endregion
					}

					#region Step_186
					if (genCtx.SolveType == genCtx.SOLVE_FOR_DEATH_BENEFIT)
					#endregion
					{
						#region Step_187
						genCtx.PremiumsDataCollection = Function_CIIIllustrationSolveCoverage.Execute(illusCtx, genCtx.IllustrationInputDataCollection, genCtx.SegmentsDataCollection, genCtx.RolesDataCollection, genCtx.PremiumsDataCollection);
						#endregion
					}
				}
			}
			#region Step_201
			// From here on, each function returns the premium dictionary that replaces genCtx's
			// copy. Later steps read keys that earlier steps place in that dictionary.
			genCtx.PremiumsDataCollection = Function_CIIIllustrationCalcFullYearCost.Execute(illusCtx, genCtx.PremiumsDataCollection);
            #endregion

			#region Step_405
			genCtx.ROPDTrigger = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPDTriggerKey"));
			#endregion

			#region Step_394
			genCtx.ROPCTrigger = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPCTriggerKey"));
			#endregion

			#region Step_408
			// Amounts are calculated when either trigger equals ONE_INTEGER. For example,
			// ROPDTrigger 1 with ROPCTrigger 0 runs the amount calculation but skips the IRR step
			// below.
			if (genCtx.ROPDTrigger == genCtx.ONE_INTEGER || genCtx.ROPCTrigger == genCtx.ONE_INTEGER)
			#endregion
			{
				#region Step_409
				genCtx.PremiumsDataCollection = Function_CIIIllustrationCalcAmounts.Execute(illusCtx, genCtx.IllustrationInputDataCollection, genCtx.SegmentsDataCollection, genCtx.PremiumsDataCollection);
                #endregion
				#region Step_390
				// POLICY_IS_ADULT is refreshed only inside this branch. Outside it, the field
				// keeps any earlier value.
				genCtx.POLICY_IS_ADULT = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "POLICY_IS_ADULTKey"));
				#endregion

				#region Step_393
				// The IRR step needs both the ROPC trigger and the adult flag to equal
				// ONE_INTEGER. The ROPD trigger alone is never enough.
				if (genCtx.ROPCTrigger == genCtx.ONE_INTEGER && genCtx.POLICY_IS_ADULT == genCtx.ONE_INTEGER)
				#endregion
				{
					#region Step_396
					genCtx.PremiumsDataCollection = Function_CIIIllustrationCalcIRR.Execute(illusCtx, genCtx.PremiumsDataCollection);
                    #endregion
				}
			}
			#region Step_402
			// Commission, crossover year and validations always run, whatever the triggers are.
			// Validations come last so they see every value the earlier steps wrote.
			genCtx.PremiumsDataCollection = Function_CIIIllustrationCalcCommission.Execute(illusCtx, genCtx.IllustrationInputDataCollection, genCtx.PremiumsDataCollection, genCtx.SegmentsDataCollection);
            #endregion
			#region Step_412
			genCtx.PremiumsDataCollection = Function_CIIIllustrationCalcCrossoverYear.Execute(illusCtx, genCtx.PremiumsDataCollection, genCtx.SegmentsDataCollection);
			#endregion
			#region Step_414
			genCtx.PremiumsDataCollection = Function_CIIIllustrationValidations.Execute(illusCtx, genCtx.PremiumsDataCollection, genCtx.SegmentsDataCollection);
			#endregion
			#region Step_214
			(new CopyBook_CIIIllustrationGetOutputData()).Process(illusCtx, genCtx);
			#endregion
			#region Step_230
			(new CopyBook_CIIIllustrationGetOutputMapping()).Process(illusCtx, genCtx);
			#endregion
        }
    }
}
