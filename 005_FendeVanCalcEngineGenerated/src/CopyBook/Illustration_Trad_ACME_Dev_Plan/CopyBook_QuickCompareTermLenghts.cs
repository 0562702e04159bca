/*
 * In policy year one only, builds a list that gives a term length for each quick-compare product,
 * in the same order as the product name array; each name is matched against four fixed product
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

// Copybook CopyBook_QuickCompareTermLenghts
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
	/// <summary>
	/// Copybook CopyBook_QuickCompareTermLenghts demonstrates how 
	/// to assign a specfic value to an element from an array element.
	/// 
	/// </summary>
	public class CopyBook_QuickCompareTermLenghts : ICopybook
	{
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			// Invoke an instance of the IASHelper interface and load it with NinjectKernelHelper.GetASHelper()
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();


			
			// In any other policy year this copybook leaves QuickCompareTermLengthArray untouched.
			if(genCtx.CurrentPolicyYear==1) {

				// The constructor argument only sets capacity (Count stays 0), so AddRange fills
				// NumberOfQuickCompares zero entries; without them the indexed assignment below
				// would throw.
				genCtx.QuickCompareTermLengthArray = new List<int?>(ai.ToInt(genCtx.NumberOfQuickCompares));
				genCtx.QuickCompareTermLengthArray.AddRange(Enumerable.Repeat<int?>(0, ai.ToInt(genCtx.NumberOfQuickCompares)));


				 genCtx.QuickCompareTermLengthLoop_Indexer = 0; 
				while((genCtx.QuickCompareTermLengthLoop_Indexer<genCtx.NumberOfQuickCompares)) {
					genCtx.QuickCompareTermLengthLoopIndex=genCtx.QuickCompareTermLengthLoop_Indexer;


					// Reads the product name at the current loop position.
					genCtx.ThisQuickCompareProduct=Convert.ToString(ai.ItemAtIndex(genCtx.QuickCompareProductNameArray,genCtx.QuickCompareTermLengthLoopIndex));

					// An unmatched name leaves TermLength at its previous value; names [T10,
					// other] yield [10, 10].
					if(genCtx.ThisQuickCompareProduct=="SL_TERM_T10BASE_PREM") {
						genCtx.TermLength=ai.ToInt(10);
					}

					if(genCtx.ThisQuickCompareProduct=="SL_TERM_T15BASE_PREM") {
						genCtx.TermLength=ai.ToInt(15);
					}

					if(genCtx.ThisQuickCompareProduct=="SL_TERM_T20BASE_PREM") {
						genCtx.TermLength=ai.ToInt(20);
					}

					if(genCtx.ThisQuickCompareProduct=="SL_TERM_T30BASE_PREM") {
						genCtx.TermLength=ai.ToInt(30);
					}

					genCtx.QuickCompareTermLengthArray[genCtx.QuickCompareTermLengthLoopIndex] = genCtx.TermLength;

						// Advancing the counter is what ends the loop once it reaches
						// NumberOfQuickCompares.
						genCtx.QuickCompareTermLengthLoop_Indexer = genCtx.QuickCompareTermLengthLoop_Indexer + 1; 
				}
			}
		}
				
	}
}
