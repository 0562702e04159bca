using System;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SUL;

// Copybook CopyBook_GlobalConstants_AgeCalculation
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SUL
{
	/// <summary>
	/// Copybook CopyBook_GlobalConstants_AgeCalculation contains constants for age calculation.
	/// 
	/// </summary>
	public class CopyBook_GlobalConstants_AgeCalculation : ICopybook
	{
		/// <summary>
		/// The age codes are two character strings, so comparisons must use "01" and not 1.
		/// </summary>
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			// Invoke an instance of the IASHelper interface and load it with NinjectKernelHelper.GetASHelper()
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();

			// Age Calculation Types
			genCtx.AGE_NEAREST_BDAY_CALC_TYPE=Convert.ToString("01");
			genCtx.AGE_LAST_BDAY_CALC_TYPE=Convert.ToString("02");
			genCtx.AGE_NEXT_BDAY_CALC_TYPE=Convert.ToString("03");
			genCtx.AGE_AT_EOY_CALC_TYPE=Convert.ToString("04");
			genCtx.AGE_AT_BOY_CALC_TYPE=Convert.ToString("05");

			// Month of birthday (representation)
			genCtx.JANUARY=ai.ToInt(0);

			// Months are zero based here: January is 0 and December is 11, so a calendar month of
			// 12 has to be reduced by one before it is compared with these.
			genCtx.DECEMBER=ai.ToInt(11);

		}
	}
}
