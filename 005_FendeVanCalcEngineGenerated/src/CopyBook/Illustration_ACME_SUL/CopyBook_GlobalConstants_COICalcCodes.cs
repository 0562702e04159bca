using System;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SUL;

// Copybook CopyBook_GlobalConstants_COICalcCodes
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SUL
{
	/// <summary>
	/// Copybook CopyBook_GlobalConstants_COICalcCodes contains constants for COI calcuations.
	/// 
	/// </summary>
	public class CopyBook_GlobalConstants_COICalcCodes : ICopybook
	{
		/// <summary>
		/// COI_CALCULATION_TYPE_LEVEL and COI_CALCULATION_TYPE_YRT are also set in
		/// CopyBook_GlobalConstants_AllCodes with the same values; whichever copybook runs last
		/// wins, so the two must be changed together.
		/// </summary>
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			// Invoke an instance of the IASHelper interface and load it with NinjectKernelHelper.GetASHelper()
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();

			// STANDARD_TWODIG_ROUNDING
			genCtx.STANDARD_TWODIG_ROUNDING=Convert.ToString("01");

			// TWOSTEP_TWODIG_ROUNDING
			genCtx.TWOSTEP_TWODIG_ROUNDING=Convert.ToString("02");

			// COI_CALCULATION_TYPE_LEVEL
			genCtx.COI_CALCULATION_TYPE_LEVEL=Convert.ToString("01");

			// COI_CALCULATION_TYPE_YRT
			genCtx.COI_CALCULATION_TYPE_YRT=Convert.ToString("02");

			// RATING_FACTOR_TYPE_MORT_RATING
			genCtx.RATING_FACTOR_TYPE_MORT_RATING=Convert.ToString("01");

			// RATING_FACTOR_TYPE_ADDITIONAL_COI
			genCtx.RATING_FACTOR_TYPE_ADDITIONAL_COI=Convert.ToString("02");
		}
	}
}
