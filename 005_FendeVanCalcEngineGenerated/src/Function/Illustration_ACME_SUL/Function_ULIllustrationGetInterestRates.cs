/*
 * Publishes two interest-rate lists into the scenario data for one illustration basis. The fund
 * value list is taken as-is from the input arrays under a key built from the basis's
 * IllustrationBasisGUID. The service account list is built here from a single rate on the basis
 * object and the month count already in the scenario data. InputArraysCollection must already hold
 * the keyed entry, and ScenarioDataCollection must already hold MonthsToIllustrateKey, before this
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers.Interface.Functions;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationGetInterestRates
	{
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Function to Set Interest Rates
		/// </summary>
		/// <remarks>
		/// <para>Function to Set Interest Rates</para>
		/// </remarks>
		/// <param name="ScenarioDataCollection">ScenarioDataCollection</param>
		/// <param name="InputArraysCollection">InputArraysCollection</param>
		/// <param name="IllustrationBasisObject">IllustrationBasisObject</param>
		public static Dictionary<string, object> Execute
		(
			IllustrationContext illusCtx,
			Dictionary<string, object> ScenarioDataCollection, 
			Dictionary<string, object> InputArraysCollection, 
			object IllustrationBasisObject)
		{
			double DOUBLE_ZERO = AsHelper.ToDouble(0);
			int INT_ZERO = AsHelper.ToInt(0);
			#region Local Variable Declaration
			string strPolId = string.Empty;
			string interestRatesArray = string.Empty;
			List<double?> fundValueInterestRateArray = new List<double?>();
			double serviceAcctInterestRate = 0;
			int monthsToIllustrate = 0;
			List<double?> serviceAccountInterestRateArray = new List<double?>();
			#endregion
			strPolId = Convert.ToString(AsHelper.GetProperty(IllustrationBasisObject, "IllustrationBasisGUID"));
			// The key depends on the basis id: a GUID "abc" gives
			// "FundValueInterestRateArray_abc", so each basis reads only its own rate list.
			interestRatesArray = "FundValueInterestRateArray_" + strPolId;
			fundValueInterestRateArray = new List<double?>(INT_ZERO);
			fundValueInterestRateArray.AddRange(Enumerable.Repeat<double?>(DOUBLE_ZERO,INT_ZERO));
			// The cast requires the stored entry to be a List<double?>; any other type throws
			// InvalidCastException.
			fundValueInterestRateArray = (List<double?>) AsHelper.ItemAtIndex(InputArraysCollection,interestRatesArray);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueInterestRateArrayKey", fundValueInterestRateArray);
			serviceAcctInterestRate = AsHelper.ToDouble(AsHelper.GetProperty(IllustrationBasisObject, "ServiceAccountInterestRate"));
			monthsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthsToIllustrateKey"));
			// Gives one entry per illustrated month, all holding the same rate: 120 months at 0.02
			// gives 120 entries of 0.02. A count of 0 gives an empty list, and a negative count
			// makes the List constructor throw ArgumentOutOfRangeException.
			serviceAccountInterestRateArray = new List<double?>(monthsToIllustrate);
			serviceAccountInterestRateArray.AddRange(Enumerable.Repeat<double?>(serviceAcctInterestRate,monthsToIllustrate));
			AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountInterestRateArrayKey", serviceAccountInterestRateArray);
			{
				// Returns the same dictionary instance the caller passed in.
				return ScenarioDataCollection;
			}
		}
	}
}
