/*
 * Advances three duration lists held in a shared dictionary by one step each. The lists sit under
 * the FUND, UL and TERM duration keys, and all three are gated by the same value read from
 * "ETP_FUND_ActiveKey". When that value converts to 1, every element in each list is raised by
 * one. Each list is then written back under its own key, and the same dictionary instance is
 * returned.
 */
using System.Collections;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationGetETPDurations
	{
		/// <summary>
		/// The helper is resolved once from the Ninject kernel when the class initializes, and all
		/// calls share it.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// ETPsDataCollection is updated in place, and the return value is that same object.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ETPsDataCollection)
		{
			int DURATION_INCREMENT_BY = 0;
			int BASE = 0;
			List<int?> ETP_FUND_Duration_Array = new List<int?>();
			int ETP_FUND_INDEX = 0;
			List<int?> ETP_UL_Duration_Array = new List<int?>();
			int ETP_UL_INDEX = 0;
			List<int?> ETP_TERM_Duration_Array = new List<int?>();
			int ETP_TERM_INDEX = 0;
			DURATION_INCREMENT_BY = AsHelper.ToInt(1);
			BASE = AsHelper.ToInt(1);
			ETP_FUND_Duration_Array = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey");
			ETP_FUND_INDEX = AsHelper.ToInt(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_ActiveKey"));
			// The increment happens only when the flag equals BASE (1); for any other value the
			// list is written back unchanged.
			if (ETP_FUND_INDEX == BASE)
			{
				// The list is resized to the length GetMinLength reports for this single list
				// before the loop.
				AsHelper.Resize<int?>(ref ETP_FUND_Duration_Array, AsHelper.GetMinLength(new IList[]{ETP_FUND_Duration_Array}));
				for (int i = 0; i < ETP_FUND_Duration_Array.Count; i++)
				{
					// Taking .Value on a null element throws InvalidOperationException. For
					// example, [3, 7] becomes [4, 8].
					ETP_FUND_Duration_Array[i] = ETP_FUND_Duration_Array[i].Value + DURATION_INCREMENT_BY;
				}
			}
			// The list is stored back under its key even when the increment was skipped.
			AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey", ETP_FUND_Duration_Array);
			ETP_UL_Duration_Array = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Duration_ArrayKey");
			ETP_UL_INDEX = AsHelper.ToInt(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_ActiveKey"));
			if (ETP_UL_INDEX == BASE)
			{
				AsHelper.Resize<int?>(ref ETP_UL_Duration_Array, AsHelper.GetMinLength(new IList[]{ETP_UL_Duration_Array}));
				for (int i = 0; i < ETP_UL_Duration_Array.Count; i++)
				{
					ETP_UL_Duration_Array[i] = ETP_UL_Duration_Array[i].Value + DURATION_INCREMENT_BY;
				}
			}
			AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Duration_ArrayKey", ETP_UL_Duration_Array);
			ETP_TERM_Duration_Array = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Duration_ArrayKey");
			ETP_TERM_INDEX = AsHelper.ToInt(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_ActiveKey"));
			if (ETP_TERM_INDEX == BASE)
			{
				AsHelper.Resize<int?>(ref ETP_TERM_Duration_Array, AsHelper.GetMinLength(new IList[]{ETP_TERM_Duration_Array}));
				for (int i = 0; i < ETP_TERM_Duration_Array.Count; i++)
				{
					ETP_TERM_Duration_Array[i] = ETP_TERM_Duration_Array[i].Value + DURATION_INCREMENT_BY;
				}
			}
			AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Duration_ArrayKey", ETP_TERM_Duration_Array);
			return ETPsDataCollection;
		}
	}
}
