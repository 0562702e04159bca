/*
 * Runs the strategy illustration: it stores the policy's PolicyGUID, passes each entry of
 * genCtx.IllustrationRequest to Function_StratIllustrationProcessRequest, then runs the
 * output-data and output-mapping copybooks. Loop state lives in GeneratedContext fields, so those
 * later steps receive the values left by the last pass.
 */
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_Strategies
{
	using System;
	using System.Collections.Generic;
	
	using Ninject;
	
	using FendeVan.Engine.Library.Tools.Interface;
	using FendeVan.Engine.Library.Helpers.Interface;
	using FendeVan.Engine.Library.Infrastructure.Ninject;
	
	using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_Strategies;
	using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies;
	
	using FendeVan.Engine.Library;
	
	public class CopyBook_StratIllustration : FendeVan.Engine.Library.Interface.ICopybook
	{
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			// CopyBook CopyBook_StratIllustration
			var ai = NinjectKernelHelper.GetAsHelper();
			// IPolicyTool comes from the kernel and reads the field by name.
			genCtx.PolicyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
			genCtx.IllustrationRequestsLoop = genCtx.IllustrationRequest;
			// Count is checked on every pass, and an empty list skips the body while the later
			// copybooks still run.
			for (genCtx.IllustrationRequestsLoop_Indexer = 0; genCtx.IllustrationRequestsLoop_Indexer < genCtx.IllustrationRequestsLoop.Count; genCtx.IllustrationRequestsLoop_Indexer += 1)
			{
				genCtx.IllustrationRequestObject = genCtx.IllustrationRequestsLoop[genCtx.IllustrationRequestsLoop_Indexer];
				// This field is overwritten on each pass, so only the last request's value
				// remains.
				genCtx.IllustrationRequestPolicyGUID = Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "PolicyGUID"));
				genCtx.StratIllustrationOutputArraysCollection = new Dictionary<string, object>();
				// Each result replaces the previous one, so after three requests only the third
				// request's output arrays are left.
				genCtx.StratIllustrationOutputArraysCollection = Function_StratIllustrationProcessRequest.Execute(illusCtx, genCtx.IllustrationRequestObject);
			}
			// Data then mapping: both get the same genCtx, holding whatever the loop left.
			new CopyBook_StratIllustrationGetOutputData().Process(illusCtx, genCtx);
			new CopyBook_StratIllustrationGetOutputMapping().Process(illusCtx, genCtx);
		}
	}
}
