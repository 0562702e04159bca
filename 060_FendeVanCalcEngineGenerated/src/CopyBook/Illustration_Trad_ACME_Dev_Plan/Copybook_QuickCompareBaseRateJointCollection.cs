/*
 * Builds a per-compare list of joint base rates and files it under the current coverage ID. For
 * each quick compare it takes the product code from QuickCompareProductCodeArray, sets
 * RateDescription and runs CopyBook_CALCRetrieveRateArray, then reads the SegmentRateArray that
 * call leaves in the context. The first element of that array becomes the compare's base rate. The
 * finished list goes into AllCoveragesQuickCompareBaseInitialRateJoint keyed by SegmentCovID.
 * SegmentProductCode is then reset to InitialSegmentProductCode.
 */
using System;
using System.Linq;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Ninject;
using System.Collections.Generic;
using Ninject;
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
	public class CopyBook_QuickCompareBaseRateJointCollection : ICopybook
	{
		
		public void Process (IllustrationContext illusCtx, GeneratedContext genCtx)
		{
		    IAsHelper as_helper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		    
		    
		    // The constructor argument only sets capacity, so Count stays 0. The AddRange of
		    // zeroes is what makes the indexed write in the loop valid.
		    genCtx.QuickCompareBaseRatesJointArray = new List<double?>(as_helper.ToInt(genCtx.NumberOfQuickCompares));
		    genCtx.QuickCompareBaseRatesJointArray.AddRange(Enumerable.Repeat<double?>(as_helper.ToDouble(0), as_helper.ToInt(genCtx.NumberOfQuickCompares)));
		    
		    
		    genCtx.QuickCompareBaseRateJointLoop_Indexer=0;
		    while (genCtx.QuickCompareBaseRateJointLoop_Indexer < genCtx.NumberOfQuickCompares) {
		        genCtx.QuickCompareBaseRateJointLoopIndex= genCtx.QuickCompareBaseRateJointLoop_Indexer;
		        
		        genCtx.SegmentProductCode = Convert.ToString(as_helper.ItemAtIndex(genCtx.QuickCompareProductCodeArray, genCtx.QuickCompareBaseRateJointLoopIndex));
		        
		        // For example, code "EQ_TERM10_BASE_" gives "EQ_TERM10_BASE_PREM". The rate lookup
		        // that follows reads RateDescription from the context, so it must be set first.
		        genCtx.RateDescription = genCtx.SegmentProductCode + "PREM";
		        new CopyBook_CALCRetrieveRateArray().Process(illusCtx, genCtx);
		        
		        genCtx.ThisQuickCompareSegmentRateDescription = genCtx.SegmentRateDescription;
		        genCtx.ThisQuickCompareSegmentRateJointArray = (List<double?>) as_helper.DeepClone(genCtx.SegmentRateArray);
		        // Only element 0 of the retrieved rate array is kept as the base rate. After the
		        // loop, the This* fields hold the values from the last compare.
		        genCtx.ThisQuickCompareBaseRateJoint = as_helper.ToDouble(as_helper.ItemAtIndex(genCtx.SegmentRateArray, 0));
		        
		        
		        genCtx.QuickCompareBaseRatesJointArray[genCtx.QuickCompareBaseRateJointLoopIndex ]= genCtx.ThisQuickCompareBaseRateJoint;
		
		        
		        genCtx.QuickCompareBaseRateJointLoop_Indexer = genCtx.QuickCompareBaseRateJointLoop_Indexer + 1;
		    }
			
			as_helper.CollectionSetValue(genCtx.AllCoveragesQuickCompareBaseInitialRateJoint, genCtx.SegmentCovID, genCtx.QuickCompareBaseRatesJointArray);
		
			// Code end
			genCtx.SegmentProductCode = genCtx.InitialSegmentProductCode;
		}
	}
}
