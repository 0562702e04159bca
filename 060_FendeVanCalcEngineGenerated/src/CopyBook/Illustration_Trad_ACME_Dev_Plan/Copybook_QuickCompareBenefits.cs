/*
 * Adjusts the quick-compare premium totals that CopyBook_QuickCompareInitialize allocated and
 * earlier steps filled. It sets PolicyMonthlyFee from PolicyFee, then walks every compare index.
 * It adds the rider (QCRPB) cost to the first compare only and writes each total back into the
 * same array slot. For each compare it also clears the TDB accumulators and scans every policy
 * segment for type code "65", copying that segment's issue age, coverage ID and party ID into the
 * context.
 */
using System;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Ninject;
using Ninject;
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
	public class CopyBook_QuickCompareBenefits : ICopybook
	{
		
		public void Process (IllustrationContext illusCtx, GeneratedContext genCtx)
		{
		    IAsHelper as_helper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		    
		    
		    
		    // For example, a PolicyFee of 100 gives a PolicyMonthlyFee of 9.
		    genCtx.PolicyMonthlyFee = genCtx.PolicyFee*0.09;
		    
		    genCtx.QuickCompareResultsLoop_Indexer=0;
		    while (genCtx.QuickCompareResultsLoop_Indexer < genCtx.NumberOfQuickCompares) {
		        genCtx.QuickCompareResultsLoopIndex= genCtx.QuickCompareResultsLoop_Indexer;
		        
		        genCtx.ThisQuickCompareBaseModalPremium = as_helper.ToDouble(as_helper.ItemAtIndex(genCtx.QuickCompareTotalModalPremiumArray, genCtx.QuickCompareResultsLoopIndex));
		        
		        genCtx.ThisQuickCompareBaseAnnualPremium = as_helper.ToDouble(as_helper.ItemAtIndex(genCtx.QuickCompareTotalAnnualPremiumArray, genCtx.QuickCompareResultsLoopIndex));
		        
		        // Only compare 0 carries the rider cost. Its modal total gains
		        // CoverageRPBMonthlyCost_QC and its annual total gains CoverageRPBAnnualCost_QC.
		        if (genCtx.QuickCompareResultsLoopIndex == 0) {
		          genCtx.QCRPBPremium = as_helper.ToDouble(as_helper.ItemAtIndex(genCtx.CoverageRPBCostArray, 0));
		          
		          genCtx.QCRPBAnnualPremium = genCtx.CoverageRPBAnnualCost_QC;
		          
		          genCtx.QCRPBMonthlyPremium = genCtx.CoverageRPBMonthlyCost_QC;
		          
		          genCtx.ThisQuickCompareBaseModalPremium = genCtx.ThisQuickCompareBaseModalPremium+genCtx.QCRPBMonthlyPremium;
		          
		          // Only the annual sum is rounded, to two places; the modal sum is kept
		          // unrounded. For example, 500.123 + 60.456 = 560.579 becomes 560.58.
		          genCtx.ThisQuickCompareBaseAnnualPremium = as_helper.ToDouble(as_helper.Round(genCtx.ThisQuickCompareBaseAnnualPremium+genCtx.QCRPBAnnualPremium, 2));
		        }
		
		        
		        // These six TDB totals return to zero at the start of each compare, so nothing
		        // carries over between compares.
		        genCtx.TotalTDBPremium_QCMonthly = as_helper.ToDouble(0);
		        
		        genCtx.TotalTDBPremium_QCAnnual = as_helper.ToDouble(0);
		        
		        genCtx.TotalTDBPremiumRounded_QCMonthly = as_helper.ToDouble(0);
		        
		        genCtx.TotalTDBPremiumRounded_QCAnnual = as_helper.ToDouble(0);
		        
		        
		        genCtx.TotalBenefitsAlreadyInTDB_QCMonthly = as_helper.ToDouble(0);
		        
		        genCtx.TotalBenefitsAlreadyInTDB_QCAnnual = as_helper.ToDouble(0);
		        
		        genCtx.SegmentTDBLoop_QC = illusCtx.Policy.Segments;
		      
		        genCtx.SegmentTDBLoop_QC_Indexer = 0;
		        while (genCtx.SegmentTDBLoop_QC_Indexer < genCtx.SegmentTDBLoop_QC.Count) {
		          genCtx.SegmentTDBLoop_QCObject = genCtx.SegmentTDBLoop_QC[genCtx.SegmentTDBLoop_QC_Indexer];
		          genCtx.SegmentTDBLoop_QCIndex = genCtx.SegmentTDBLoop_QC_Indexer;
		          
		          genCtx.TypeCode = Convert.ToString(as_helper.GetProperty(genCtx.SegmentTDBLoop_QCObject, "TypeCode"));
		          
		          // If several segments have type code "65", the last one in Policy.Segments order
		          // sets the issue age, CovID and PartyID.
		          if (genCtx.TypeCode == "65"){
		            genCtx.SegmentIssueAge = as_helper.ToInt(as_helper.GetProperty(genCtx.SegmentTDBLoop_QCObject, "SegmentIssueAge"));
		            
		            genCtx.SegmentCovID = Convert.ToString(as_helper.GetProperty(genCtx.SegmentTDBLoop_QCObject, "CovID"));
		            
		            genCtx.SegmentPartyID = Convert.ToString(as_helper.GetProperty(genCtx.SegmentTDBLoop_QCObject, "PartyID"));
		          }
		          
		
		          genCtx.SegmentTDBLoop_QC_Indexer = genCtx.SegmentTDBLoop_QC_Indexer + 1;
		        }
		
		        // Totals are written back into the input arrays in place. Each run of this method
		        // therefore adds the rider cost to slot 0 again.
		        genCtx.QuickCompareTotalModalPremiumArray[genCtx.QuickCompareResultsLoopIndex] = genCtx.ThisQuickCompareBaseModalPremium;
		        
		        genCtx.QuickCompareTotalAnnualPremiumArray[genCtx.QuickCompareResultsLoopIndex] = genCtx.ThisQuickCompareBaseAnnualPremium;
		        
		        genCtx.QuickCompareResultsLoop_Indexer = genCtx.QuickCompareResultsLoop_Indexer + 1;
		    }
		
			// Code end
		}
	}
}
