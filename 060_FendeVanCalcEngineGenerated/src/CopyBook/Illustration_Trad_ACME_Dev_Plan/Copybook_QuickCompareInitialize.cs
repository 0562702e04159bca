/*
 * Sets up the quick-compare state used by later copybooks. It allocates five lists, each
 * NumberOfQuickCompares long: product names, product codes, base rates, total modal premium and
 * total annual premium. Text slots start as "" and numeric slots as 0. It then checks the 10, 15,
 * 20 and 30 year options in that fixed order and packs each checked one into the next free slot.
 * Finally it creates an empty AllCoveragesQuickCompareBaseInitialRate dictionary.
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
	public class CopyBook_QuickCompareInitialize : ICopybook
	{
		
		public void Process (IllustrationContext illusCtx, GeneratedContext genCtx)
		{
		     IAsHelper as_helper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		    
		     
		     // Capacity alone leaves each list empty. The Repeat fill gives every list
		     // NumberOfQuickCompares real slots, which the indexed writes below and in other
		     // copybooks rely on.
		     genCtx.QuickCompareProductNameArray = new List<string>(as_helper.ToInt(genCtx.NumberOfQuickCompares));
		     genCtx.QuickCompareProductNameArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), as_helper.ToInt(genCtx.NumberOfQuickCompares)));
		     
		     
		     genCtx.QuickCompareProductCodeArray = new List<string>(as_helper.ToInt(genCtx.NumberOfQuickCompares));
		     genCtx.QuickCompareProductCodeArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), as_helper.ToInt(genCtx.NumberOfQuickCompares)));
		     
		     
		     genCtx.QuickCompareBaseRatesArray = new List<double?>(as_helper.ToInt(genCtx.NumberOfQuickCompares));
		     genCtx.QuickCompareBaseRatesArray.AddRange(Enumerable.Repeat<double?>(as_helper.ToDouble(0), as_helper.ToInt(genCtx.NumberOfQuickCompares)));
		     
		     genCtx.QuickCompareTotalModalPremiumArray = new List<double?>(as_helper.ToInt(genCtx.NumberOfQuickCompares));
		     genCtx.QuickCompareTotalModalPremiumArray.AddRange(Enumerable.Repeat<double?>(as_helper.ToDouble(0), as_helper.ToInt(genCtx.NumberOfQuickCompares)));
		     
		     
		     genCtx.QuickCompareTotalAnnualPremiumArray = new List<double?>(as_helper.ToInt(genCtx.NumberOfQuickCompares));
		     genCtx.QuickCompareTotalAnnualPremiumArray.AddRange(Enumerable.Repeat<double?>(as_helper.ToDouble(0), as_helper.ToInt(genCtx.NumberOfQuickCompares)));
		     
		     
		     
		     // This is a running count of checked options. Each checked option writes to slot
		     // count - 1, so checked products sit at the front with no gaps.
		     genCtx.QuickCompareProductArrayIndex = as_helper.ToInt(0);
		     
		     
		     // The comparison is an exact, case-sensitive match on "CHECKED"; any other value
		     // skips this option.
		     if (genCtx.QuickCompare_Base10 == "CHECKED") {
		   	    genCtx.QuickCompareProductArrayIndex = genCtx.QuickCompareProductArrayIndex+1;
		   	    
		   	    genCtx.QuickCompareProductName = Convert.ToString("EQ_TERM_T10BASE_PREM");
		   	    
		   	    
		   	    // Codes end in "_" because CopyBook_QuickCompareBaseRateJointCollection appends
		   	    // "PREM" to build the rate description.
		   	    genCtx.QuickCompareProductCode = Convert.ToString("EQ_TERM10_BASE_");
		   	    
		   	     
		   	    // For example, with 10 unchecked and 15 and 20 checked, slot 0 gets the T15
		   	    // entries, slot 1 the T20 entries, and any further slots stay "".
		   	    genCtx.QuickCompareProductNameArray[as_helper.ToInt(genCtx.QuickCompareProductArrayIndex - 1)] = genCtx.QuickCompareProductName;
		   	     
		   	    genCtx.QuickCompareProductCodeArray[as_helper.ToInt(genCtx.QuickCompareProductArrayIndex - 1)]= genCtx.QuickCompareProductCode;
		     }
		     
		     
		   
		     if (genCtx.QuickCompare_Base15 == "CHECKED") {
		   	    genCtx.QuickCompareProductArrayIndex = genCtx.QuickCompareProductArrayIndex+1;
		   	    
		   	    genCtx.QuickCompareProductName = Convert.ToString("EQ_TERM_T15BASE_PREM");
		   	    
		   	    
		   	    genCtx.QuickCompareProductCode = Convert.ToString("EQ_TERM15_BASE_");
		   	    
		   	     
		   	    genCtx.QuickCompareProductNameArray[as_helper.ToInt(genCtx.QuickCompareProductArrayIndex - 1)] = genCtx.QuickCompareProductName;
		   	     
		   	    genCtx.QuickCompareProductCodeArray[as_helper.ToInt(genCtx.QuickCompareProductArrayIndex - 1)]= genCtx.QuickCompareProductCode;
		     }
		     
		     
		     if (genCtx.QuickCompare_Base20 == "CHECKED") {
		   	    genCtx.QuickCompareProductArrayIndex = genCtx.QuickCompareProductArrayIndex+1;
		   	    
		   	    genCtx.QuickCompareProductName = Convert.ToString("EQ_TERM_T20BASE_PREM");
		   	    
		   	    
		   	    genCtx.QuickCompareProductCode = Convert.ToString("EQ_TERM20_BASE_");
		   	    
		   	     
		   	    genCtx.QuickCompareProductNameArray[as_helper.ToInt(genCtx.QuickCompareProductArrayIndex - 1)] = genCtx.QuickCompareProductName;
		   	     
		   	    genCtx.QuickCompareProductCodeArray[as_helper.ToInt(genCtx.QuickCompareProductArrayIndex - 1)]= genCtx.QuickCompareProductCode;
		     }
		     
		     
		   
		     // If more options are checked than NumberOfQuickCompares, the List indexer throws
		     // ArgumentOutOfRangeException at the first slot past the end.
		     if (genCtx.QuickCompare_Base30 == "CHECKED") {
		   	    genCtx.QuickCompareProductArrayIndex = genCtx.QuickCompareProductArrayIndex+1;
		   	    
		   	    genCtx.QuickCompareProductName = Convert.ToString("EQ_TERM_T30BASE_PREM");
		   	    
		   	    
		   	    genCtx.QuickCompareProductCode = Convert.ToString("EQ_TERM30_BASE_");
		   	    
		   	     
		   	    genCtx.QuickCompareProductNameArray[as_helper.ToInt(genCtx.QuickCompareProductArrayIndex - 1)] = genCtx.QuickCompareProductName;
		   	     
		   	    genCtx.QuickCompareProductCodeArray[as_helper.ToInt(genCtx.QuickCompareProductArrayIndex - 1)]= genCtx.QuickCompareProductCode;
		     }
		     
		     // The dictionary starts empty on every run, so entries from an earlier run are
		     // dropped.
		     genCtx.AllCoveragesQuickCompareBaseInitialRate = new Dictionary<string, object>();
		
			// Code end
		}
	}
}
