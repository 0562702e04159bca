/*
 * In policy year 1 only, maps each quick-compare product name to its term length in years (10, 15,
 * 20 or 30). The results go into a fresh QuickCompareTermLengthArray with one slot per compare. In
 * any other year the method changes nothing.
 */
using System;
using System.Linq;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;
using System.Collections.Generic;
using FendeVan.Engine.Library.Ninject;
using Ninject;
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
	public class CopyBook_QuickCompareTermLenghts : ICopybook
	{
		
		public void Process (IllustrationContext illusCtx, GeneratedContext genCtx)
		{
		    IAsHelper as_helper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		    
		    // Outside year 1 the array is not rebuilt, so it keeps whatever the year 1 run
		    // produced.
		    if (genCtx.CurrentPolicyYear == 1) {
		      
		      
		      genCtx.QuickCompareTermLengthArray = new List<int?>(as_helper.ToInt(genCtx.NumberOfQuickCompares));
		      genCtx.QuickCompareTermLengthArray.AddRange(Enumerable.Repeat<int?>(as_helper.ToInt(0), as_helper.ToInt(genCtx.NumberOfQuickCompares)));
		      
		      
		      genCtx.QuickCompareTermLengthLoop_Indexer=0;
		      while (genCtx.QuickCompareTermLengthLoop_Indexer < genCtx.NumberOfQuickCompares) {
		        genCtx.QuickCompareTermLengthLoopIndex= genCtx.QuickCompareTermLengthLoop_Indexer;
		        
		        // Names come from QuickCompareProductNameArray, which
		        // CopyBook_QuickCompareInitialize fills.
		        genCtx.ThisQuickCompareProduct = Convert.ToString(as_helper.ItemAtIndex(genCtx.QuickCompareProductNameArray, genCtx.QuickCompareTermLengthLoopIndex));
		       
		    	if (genCtx.ThisQuickCompareProduct=="EQ_TERM_T10BASE_PREM") {
		    		genCtx.TermLength = as_helper.ToInt(10); 
		    	}
		    	
		    	if (genCtx.ThisQuickCompareProduct=="EQ_TERM_T15BASE_PREM") {
		    		genCtx.TermLength = as_helper.ToInt(15); 
		    	}
		    	
		        if (genCtx.ThisQuickCompareProduct=="EQ_TERM_T20BASE_PREM") {
		    		genCtx.TermLength = as_helper.ToInt(20);
		    	}
		    	
		    	if (genCtx.ThisQuickCompareProduct=="EQ_TERM_T30BASE_PREM") {
		    		genCtx.TermLength = as_helper.ToInt(30);
		    	}
		    	
		    		       
		        // TermLength is not reset for each slot. A name matching none of the four tests
		        // stores the previous slot's value, or the pre-loop TermLength for slot 0. For
		        // example, names [T15, T20, ""] give [15, 20, 20].
		        genCtx.QuickCompareTermLengthArray[genCtx.QuickCompareTermLengthLoopIndex ]= genCtx.TermLength;
		
		        
		        genCtx.QuickCompareTermLengthLoop_Indexer = genCtx.QuickCompareTermLengthLoop_Indexer + 1;
		      }
		    }
		    
		
			// Code end
		}
	}
}
