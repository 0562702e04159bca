using System;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	/// <summary>
	/// Beginning-of-month reset: clears the investment bonus so that no earlier month's value
	/// carries over.
	/// </summary>
	public static class Function_ULIllustrationSetBOMValues
	{
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Changes ScenarioDataCollection in place and returns the same dictionary. The constants
		/// below are unused, and warning 219 is suppressed for them.
		/// </summary>
		public static Dictionary<string,object> Execute(IllustrationContext illusCtx, Dictionary<string,object> ScenarioDataCollection)
		{
			#pragma warning disable 219
			
			double nullHighRate = AsHelper.ToDouble(999999999999L); // passed in as float constant
			int one = AsHelper.ToInt(1); // passed in as integer constant
			double onePointZero = AsHelper.ToDouble(1.0); // passed in as float constant
			double zeroPointZero = AsHelper.ToDouble(0.0); // passed in as float constant
			int zero = AsHelper.ToInt(0); // passed in as integer constant
			int negOne = AsHelper.ToInt(-1); // passed in as integer constant
			double negOnePointZero = AsHelper.ToDouble(-1.0); // passed in as float constant
			string checkedLabel = Convert.ToString("CHECKED"); // It's a label
			string uncheckedLabel = Convert.ToString("UNCHECKED"); // It's a label
			bool testTrue = AsHelper.ToBool(true); // passed in as boolean constant
			bool testFalse = AsHelper.ToBool(false); // passed in as boolean constant
			string idx01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string szero = Convert.ToString("00"); // It's been defined as an option based sequential list.
			int intOne = AsHelper.ToInt(1); // passed in as integer constant
			int intZero = AsHelper.ToInt(0); // passed in as integer constant
			string naVal = Convert.ToString("NA"); // It's a text string value
			double twoPi = AsHelper.ToDouble(3.141592); // No valid output type detected for Live Number Element.
			int intTwo = AsHelper.ToInt(2); // passed in as integer constant
			// Always writes 0.0 here, whatever bonus was there before. The bonus for this month
			// must be set after this call, not before it.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "InvestmentBonusKey", zeroPointZero);
			return ScenarioDataCollection;
			#pragma warning restore 219
		}
	}
}
