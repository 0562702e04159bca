using System;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SUL;

// Copybook CopyBook_GlobalConstants_Numeric
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SUL
{
	/// <summary>
	/// Copybook CopyBook_GlobalConstants_Numeric contains contants for common numeric values.
	/// 
	/// </summary>
	public class CopyBook_GlobalConstants_Numeric : ICopybook
	{
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			// Invoke an instance of the IASHelper interface and load it with NinjectKernelHelper.GetASHelper()
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();

			genCtx.INFINITY_DECIMAL=ai.ToDouble(999999999999);
			
			genCtx.ONE_INTEGER=ai.ToInt(1);
			
			genCtx.ONE_DECIMAL=ai.ToDouble(1);
			
			genCtx.ZERO_DECIMAL=ai.ToDouble(0);
			
			genCtx.ZERO_INTEGER=ai.ToInt(0);
			
			genCtx.NEG_ONE_INTEGER=ai.ToInt(-1);
			
			genCtx.NEG_ONE_DECIMAL=ai.ToDouble(-1.0);
			
			genCtx.CHECKED=Convert.ToString("CHECKED");
			
			genCtx.UNCHECKED=Convert.ToString("UNCHECKED");
			
			genCtx.TRUE=ai.ToBool(true);
			
			genCtx.FALSE=ai.ToBool(false);
			
			// YES and NO are two-digit string codes ("01"/"00"), distinct from the boolean
			// TRUE/FALSE and the integer TRIGGERED/NOT_TRIGGERED, so a comparison must use the
			// constant of matching type.
			genCtx.YES=Convert.ToString("01");
			
			genCtx.NO=Convert.ToString("00");
			
			genCtx.TRIGGERED=ai.ToInt(1);
			
			genCtx.NOT_TRIGGERED=ai.ToInt(0);
			
			genCtx.NOT_APPLIES=Convert.ToString("NA");
			
			genCtx.HARD_CODED_RATE=ai.ToDouble(3.1415920);

			genCtx.TWO_INTEGER=ai.ToInt(2);
		}
	}
}
