/*
 * Computes a per-year OWB premium from the illustration's premium arrays, which are kept in a
 * shared dictionary, then writes the annual and monthly OWB results back into that same
 * dictionary. Execute reads the stored per-year base, rider and term premium lists and merges
 * their primary and secondary parts. It turns the sum into a per-year rate: one hundredth of the
 * total, truncated to three places. That rate times the OWB_D rate array gives the first OWB part.
 * The rate is then rebuilt with that part included and multiplied by the OWB_DI rate array to give
 * the second part. Execute expects every input list to be stored under its key beforehand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure;
using Ninject;


namespace   FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	/// <summary>
	/// Holds no state apart from the shared AsHelper; Execute is the only entry point, and it
	/// changes and returns the dictionary it is given.
	/// </summary>
	public static class Function_WLIllustrationCalcOWBPremium      {
		
		/// <summary>
		/// Resolved once, when the type is first used, from the Ninject kernel and shared by every
		/// Execute call, so an IAsHelper binding has to exist by then or resolution throws.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		///   Method: WLIllustrationCalcOWBPremium
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> PremiumsDataCollection)
		{

			// Constant local variables or Scalars

			double _9999999999 = AsHelper.ToDouble(999999999999);

			int _1 = AsHelper.ToInt(1);

			double _1_1 = AsHelper.ToDouble(1);

			double _0 = AsHelper.ToDouble(0);

			int _00 = AsHelper.ToInt(0);

			int _1_2 = AsHelper.ToInt(-1);

			double _1_3 = AsHelper.ToDouble(-1.00);

			string _CHECKED = Convert.ToString("CHECKED");

			string _UNCHECKED = Convert.ToString("UNCHECKED");

			bool _TRUE = AsHelper.ToBool(true);

			bool _FALSE = AsHelper.ToBool(false);

			string _01 = Convert.ToString("01");

			string _00_1 = Convert.ToString("00");

			int _1_4 = AsHelper.ToInt(1);

			int _0_1 = AsHelper.ToInt(0);

			string _NA = Convert.ToString("NA");

			double _3_141592 = AsHelper.ToDouble(3.141592);

			int _2 = AsHelper.ToInt(2);

			string _01_1 = Convert.ToString("01");

			string _02 = Convert.ToString("02");

			string _01_2 = Convert.ToString("01");

			string _03 = Convert.ToString("03");

			string _01_3 = Convert.ToString("01");

			string _12 = Convert.ToString("12");

			string _99 = Convert.ToString("99");

			string _T10 = Convert.ToString("T10");

			string _T10RPB = Convert.ToString("T10RPB");

			string _T15 = Convert.ToString("T15");

			string _T20 = Convert.ToString("T20");

			string _T30 = Convert.ToString("T30");

			string _01_4 = Convert.ToString("01");

			string _02_1 = Convert.ToString("02");

			string _03_1 = Convert.ToString("03");

			string _01_5 = Convert.ToString("01");

			string _03_2 = Convert.ToString("03");

			string _02_2 = Convert.ToString("02");

			string _04 = Convert.ToString("04");

			string _00_2 = Convert.ToString("00");

			int _100 = AsHelper.ToInt(100);

			int _85 = AsHelper.ToInt(85);

			int _70 = AsHelper.ToInt(70);

			int _70_1 = AsHelper.ToInt(70);

			int _20 = AsHelper.ToInt(20);

			int _55 = AsHelper.ToInt(55);

			int _10 = AsHelper.ToInt(10);

			int _60 = AsHelper.ToInt(60);

			int _60_1 = AsHelper.ToInt(60);

			int _70_2 = AsHelper.ToInt(70);

			int _70_3 = AsHelper.ToInt(70);

			int _25 = AsHelper.ToInt(25);

			int _17 = AsHelper.ToInt(17);

			int _18 = AsHelper.ToInt(18);

			int _16 = AsHelper.ToInt(16);

			int _9 = AsHelper.ToInt(9);

			double _1_035 = AsHelper.ToDouble(1.035);

			int _8 = AsHelper.ToInt(8);

			// Monthly factor applied to the annual OWB total, so an annual 100.00 becomes 9.00 a
			// month.
			double _0_09 = AsHelper.ToDouble(0.09);

			string _37 = Convert.ToString("37");

			string _01_6 = Convert.ToString("01");

			string _35 = Convert.ToString("35");

			string _20_1 = Convert.ToString("20");

			string _07 = Convert.ToString("07");

			string _00_3 = Convert.ToString("00");

			string _01_7 = Convert.ToString("01");

			string _02_3 = Convert.ToString("02");

			string _00_4 = Convert.ToString("00");

			string _01_8 = Convert.ToString("01");

			string _02_4 = Convert.ToString("02");

			string _00_5 = Convert.ToString("00");

			string _04_1 = Convert.ToString("04");

			string _71 = Convert.ToString("71");

			string _34 = Convert.ToString("34");

			string _01_9 = Convert.ToString("01");

			string _02_5 = Convert.ToString("02");

			string _03_3 = Convert.ToString("03");

			string _04_2 = Convert.ToString("04");

			string _04_3 = Convert.ToString("04");

			string _22 = Convert.ToString("22");

			string _34_1 = Convert.ToString("34");

			string _75 = Convert.ToString("75");

			string _76 = Convert.ToString("76");

			string _77 = Convert.ToString("77");

			string _78 = Convert.ToString("78");

			string _08 = Convert.ToString("08");

			string _80 = Convert.ToString("80");

			string _71_1 = Convert.ToString("71");

			double _100_1 = AsHelper.ToDouble(100);

			string _SELDEVEX_SSPPL_BASE_LIMPAY10 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10");

			string _SELDEVEX_SSPPL_BASE_LIMPAY15 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15");

			string _SELDEVEX_SSPPL_BASE_LIMPAY20 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20");

			string _SELDEVEX_SSPPL_BASE_YRT100 = Convert.ToString("SELDEVEX_SSPPL_BASE_YRT100");

			string _ANCHOR = Convert.ToString("ANCHOR");

			double _100_2 = AsHelper.ToDouble(100);

			string _01_10 = Convert.ToString("01");

			string _02_6 = Convert.ToString("02");

			string _03_4 = Convert.ToString("03");

			string _01_11 = Convert.ToString("01");

			string _02_7 = Convert.ToString("02");

			string _1618 = Convert.ToString("1618");

			// Non-constant local variables or Vectors
			double PolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeKey"));

			// Used only to pre-size the zero-filled lists below; result lengths come from the
			// input lists themselves.
			int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));

			// The zero-filled list is a placeholder: two lines on it is replaced by the list
			// stored under the key, so the loops read the stored list object itself.
			List<double?> PrimaryTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			PrimaryTotalTermPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			// A stored value of any other non-null type makes this cast throw
			// InvalidCastException.
			PrimaryTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey");

			List<double?> PrimaryAdditionalTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			PrimaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			PrimaryAdditionalTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey");

			List<double?> SecondaryTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			SecondaryTotalTermPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			SecondaryTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey");

			List<double?> SecondaryAdditionalTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			SecondaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			SecondaryAdditionalTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey");

			List<double?> PrimaryTotalADBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			PrimaryTotalADBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			PrimaryTotalADBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey");

			List<double?> SecondaryTotalADBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			SecondaryTotalADBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			SecondaryTotalADBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey");

			List<double?> PrimaryTotalCTBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			PrimaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			PrimaryTotalCTBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");

			List<double?> SecondaryTotalCTBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			SecondaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			SecondaryTotalCTBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");

			List<double?> PrimaryTotalTDBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			PrimaryTotalTDBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			PrimaryTotalTDBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey");

			List<double?> SecondaryTotalTDBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			SecondaryTotalTDBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			SecondaryTotalTDBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey");

			List<double?> TotalBasePremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			TotalBasePremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			TotalBasePremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumArrayKey");

			List<double?> TotalBasePremiumWithPolFeeArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			TotalBasePremiumWithPolFeeArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			TotalBasePremiumWithPolFeeArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumWithPolFeeArrayKey");

			List<double?> TotalGIBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			TotalGIBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			TotalGIBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalGIBPremiumArrayKey");

			List<double?> TotalBVPBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			TotalBVPBPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			TotalBVPBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBVPBPremiumArrayKey");

			List<double?> TotalCTBPremiumArray  = new List<double?>();
			// Each combined array is sized via AsHelper.GetMinLength over its inputs, so the loop
			// below indexes every input only below that count.
			AsHelper.Resize<double?>(ref TotalCTBPremiumArray, AsHelper.GetMinLength(new IList[] { PrimaryTotalCTBPremiumArray, SecondaryTotalCTBPremiumArray }));
			for(int _idx27 = 0; _idx27 < TotalCTBPremiumArray.Count; _idx27++) {
				TotalCTBPremiumArray[_idx27] = PrimaryTotalCTBPremiumArray[_idx27] + SecondaryTotalCTBPremiumArray[_idx27];
			}

			List<double?> TotalADBPremiumArray  = new List<double?>();
			AsHelper.Resize<double?>(ref TotalADBPremiumArray, AsHelper.GetMinLength(new IList[] { PrimaryTotalADBPremiumArray, SecondaryTotalADBPremiumArray }));
			for(int _idx32 = 0; _idx32 < TotalADBPremiumArray.Count; _idx32++) {
				TotalADBPremiumArray[_idx32] = PrimaryTotalADBPremiumArray[_idx32] + SecondaryTotalADBPremiumArray[_idx32];
			}

			List<double?> TotalTDBPremiumArray  = new List<double?>();
			AsHelper.Resize<double?>(ref TotalTDBPremiumArray, AsHelper.GetMinLength(new IList[] { PrimaryTotalTDBPremiumArray, SecondaryTotalTDBPremiumArray }));
			for(int _idx29 = 0; _idx29 < TotalTDBPremiumArray.Count; _idx29++) {
				TotalTDBPremiumArray[_idx29] = PrimaryTotalTDBPremiumArray[_idx29] + SecondaryTotalTDBPremiumArray[_idx29];
			}

			List<double?> TempTotalTermPremiumsBSDCalc  = new List<double?>();
			// Primary, primary additional, secondary and secondary additional term premiums are
			// folded into one per-year term total.
			AsHelper.Resize<double?>(ref TempTotalTermPremiumsBSDCalc, AsHelper.GetMinLength(new IList[] { PrimaryTotalTermPremiumArray, PrimaryAdditionalTotalTermPremiumArray, SecondaryTotalTermPremiumArray, SecondaryAdditionalTotalTermPremiumArray }));
			for(int _idx30 = 0; _idx30 < TempTotalTermPremiumsBSDCalc.Count; _idx30++) {
				TempTotalTermPremiumsBSDCalc[_idx30] = PrimaryTotalTermPremiumArray[_idx30] + PrimaryAdditionalTotalTermPremiumArray[_idx30] + SecondaryTotalTermPremiumArray[_idx30] + SecondaryAdditionalTotalTermPremiumArray[_idx30];
			}

			List<double?> TotalCostOfReturnRateArray  = new List<double?>();
			AsHelper.Resize<double?>(ref TotalCostOfReturnRateArray, AsHelper.GetMinLength(new IList[] { TotalBasePremiumWithPolFeeArray, TotalGIBPremiumArray, TotalBVPBPremiumArray, TotalCTBPremiumArray, TotalADBPremiumArray, TempTotalTermPremiumsBSDCalc, TotalTDBPremiumArray }));
			for(int _idx31 = 0; _idx31 < TotalCostOfReturnRateArray.Count; _idx31++) {
				TotalCostOfReturnRateArray[_idx31] = AsHelper.Round((Convert.ToDouble(TotalBasePremiumWithPolFeeArray[_idx31]) + Convert.ToDouble(TotalGIBPremiumArray[_idx31]) + Convert.ToDouble(TotalBVPBPremiumArray[_idx31]) + Convert.ToDouble(TotalCTBPremiumArray[_idx31]) + Convert.ToDouble(TotalADBPremiumArray[_idx31]) + Convert.ToDouble(TempTotalTermPremiumsBSDCalc[_idx31]) + Convert.ToDouble(TotalTDBPremiumArray[_idx31])) * 0.01, 10);
			}
			// Rounding to ten places first removes binary noise such as 14.306999999999999, which
			// the truncation would otherwise cut to 14.306 instead of 14.307.
			AsHelper.Resize<double?>(ref TotalCostOfReturnRateArray, AsHelper.GetMinLength(new IList[] { TotalCostOfReturnRateArray }));
			for(int _idx34 = 0; _idx34 < TotalCostOfReturnRateArray.Count; _idx34++) {
				// Truncates rather than rounds, so 14.30789 becomes 14.307, not 14.308.
				TotalCostOfReturnRateArray[_idx34] = AsHelper.TruncateNumber(Convert.ToDouble(TotalCostOfReturnRateArray[_idx34]), 3);
			}

			List<double?> OWBCalc16c121  = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			OWBCalc16c121.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> OWBCalc7123  = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			OWBCalc7123.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			List<double?> VectorScalar2573  = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			VectorScalar2573.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			// Per-year OWB_D rate, multiplied by the first-pass rate array to give the first OWB
			// part.
			VectorScalar2573 = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "OWB_D_COIRateArrayKey");

			List<double?> VectorScalar2574  = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			VectorScalar2574.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(YearsToIllustrate)));
			// Per-year OWB_DI rate, multiplied by the rebuilt rate array to give the second OWB
			// part.
			VectorScalar2574 = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "OWB_DI_COIRateArrayKey");

			AsHelper.Resize<double?>(ref OWBCalc16c121, AsHelper.GetMinLength(new IList[] { VectorScalar2573, TotalCostOfReturnRateArray }));
			for(int _idx59 = 0; _idx59 < OWBCalc16c121.Count; _idx59++) {
				// First OWB part, rounded to cents: a rate of 14.25 times an OWB_D rate of 0.4
				// gives 5.70. It has to exist before the rate array is rebuilt, because the
				// rebuild adds it in.
				OWBCalc16c121[_idx59] = AsHelper.Round(Convert.ToDouble(VectorScalar2573[_idx59]) * Convert.ToDouble(TotalCostOfReturnRateArray[_idx59]), 2);
			}
			AsHelper.Resize<double?>(ref TotalCostOfReturnRateArray, AsHelper.GetMinLength(new IList[] { TotalBasePremiumWithPolFeeArray, TotalGIBPremiumArray, TotalBVPBPremiumArray, TotalCTBPremiumArray, TotalADBPremiumArray, TempTotalTermPremiumsBSDCalc, TotalTDBPremiumArray, OWBCalc16c121 }));
			for(int _idx61 = 0; _idx61 < TotalCostOfReturnRateArray.Count; _idx61++) {
				// Rebuilds the rate array in place with the first OWB part added to the seven
				// premium totals; continuing the example, (1425 + 5.70) * 0.01 = 14.307, kept as
				// 14.307 after the ten-place round and three-place truncation.
				TotalCostOfReturnRateArray[_idx61] = AsHelper.Round((Convert.ToDouble(TotalBasePremiumWithPolFeeArray[_idx61]) + Convert.ToDouble(TotalGIBPremiumArray[_idx61]) + Convert.ToDouble(TotalBVPBPremiumArray[_idx61]) + Convert.ToDouble(TotalCTBPremiumArray[_idx61]) + Convert.ToDouble(TotalADBPremiumArray[_idx61]) + Convert.ToDouble(TempTotalTermPremiumsBSDCalc[_idx61]) + Convert.ToDouble(TotalTDBPremiumArray[_idx61]) + Convert.ToDouble(OWBCalc16c121[_idx61])) * 0.01, 10);
			}
			AsHelper.Resize<double?>(ref TotalCostOfReturnRateArray, AsHelper.GetMinLength(new IList[] { TotalCostOfReturnRateArray }));
			for(int _idx64 = 0; _idx64 < TotalCostOfReturnRateArray.Count; _idx64++) {
				TotalCostOfReturnRateArray[_idx64] = AsHelper.TruncateNumber(Convert.ToDouble(TotalCostOfReturnRateArray[_idx64]), 3);
			}
			AsHelper.Resize<double?>(ref OWBCalc7123, AsHelper.GetMinLength(new IList[] { VectorScalar2574, TotalCostOfReturnRateArray }));
			for(int _idx66 = 0; _idx66 < OWBCalc7123.Count; _idx66++) {
				// The second OWB part uses the rebuilt rate, so it reflects premiums that already
				// include the first part: 14.307 * 0.3 = 4.2921, rounded to 4.29.
				OWBCalc7123[_idx66] = AsHelper.Round(Convert.ToDouble(VectorScalar2574[_idx66]) * Convert.ToDouble(TotalCostOfReturnRateArray[_idx66]), 2);
			}
			List<double?> TotalOWBPremiumArray  = new List<double?>();
			AsHelper.Resize<double?>(ref TotalOWBPremiumArray, AsHelper.GetMinLength(new IList[] { OWBCalc7123, OWBCalc16c121 }));
			for(int _idx60 = 0; _idx60 < TotalOWBPremiumArray.Count; _idx60++) {
				// The annual OWB for each year is the two parts summed and rounded to cents, 5.70
				// + 4.29 = 9.99 in the example.
				TotalOWBPremiumArray[_idx60] = AsHelper.Round(Convert.ToDouble(OWBCalc7123[_idx60]) + Convert.ToDouble(OWBCalc16c121[_idx60]), 2);
			}

			List<double?> MonthlyTotalOWBPremiumArray  = new List<double?>();
			AsHelper.Resize<double?>(ref MonthlyTotalOWBPremiumArray, AsHelper.GetMinLength(new IList[] { TotalOWBPremiumArray }));
			for(int _idx70 = 0; _idx70 < MonthlyTotalOWBPremiumArray.Count; _idx70++) {
				// The monthly figure is the annual total times 0.09, rounded to cents: 9.99 * 0.09
				// = 0.8991, stored as 0.90.
				MonthlyTotalOWBPremiumArray[_idx70] = AsHelper.Round(Convert.ToDouble(TotalOWBPremiumArray[_idx70]) * _0_09, 2);
			}

			// Stores both results in the caller's dictionary under these keys; Execute then
			// returns that same dictionary object rather than a new one.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalOWBPremiumArrayKey", TotalOWBPremiumArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalOWBPremiumArrayKey", MonthlyTotalOWBPremiumArray);

			return PremiumsDataCollection;
		}
	}
}
