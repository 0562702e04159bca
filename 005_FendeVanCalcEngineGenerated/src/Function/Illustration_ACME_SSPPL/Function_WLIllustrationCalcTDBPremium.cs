/*
 * Builds per-period TDB premium lists from premium lists that earlier steps stored in a shared
 * dictionary. Execute reads the base, term and rider premium lists and the primary and secondary
 * TDB COI rate lists by key. It sums them index by index into one total, scales that total by 0.01
 * and truncates it, then multiplies it by each COI rate and by a spread factor. The dictionary is
 * both input and output: every key read must already be present, and the four result lists are
 * written back under new keys for later steps to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	/// <summary>
	/// Stateless apart from the shared helper below, so Execute can be called for any number of
	/// illustrations in turn.
	/// </summary>
	public static class Function_WLIllustrationCalcTDBPremium
	{
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized; every call to
        /// Execute shares this instance for conversions, lookups, resizing, rounding and writing
        /// results.
        /// </summary>
        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());
		/// <summary>
		/// Returns the same dictionary instance it was given, after CollectionSetValue has stored
		/// the four TDB lists in it. illusCtx is not read in this method.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> PremiumsDataCollection)
		{
			double nDisabilityMaxAge = 0;
			int IInsPeriod = 0;
			double nTerm_1 = 0;
			double nSecondaryTerm_1 = 0;
			int i_Zero = 0;
			int iMinusOne = 0;
			double nMinusOne_1 = 0;
			string sChecked = string.Empty;
			string sUnChecked = string.Empty;
			bool bTrue = false;
			bool bFalse = false;
			string sWLPRMTypePrimaryCode = string.Empty;
			string sWLPRMFreqCodeAnnual = string.Empty;
			int i_POne = 0;
			int I_Zero = 0;
			string sAcmeWLSolveCodeFace = string.Empty;
			double DOUBLE_PI = 0;
			int const_2 = 0;
			string W01_1 = string.Empty;
			string W10_1 = string.Empty;
			string W111_1 = string.Empty;
			string W03_1 = string.Empty;
			string W101_1 = string.Empty;
			string W120_1 = string.Empty;
			string W99_1 = string.Empty;
			string T10Code_1 = string.Empty;
			string T10RPBCode_1 = string.Empty;
			string T15Code_1 = string.Empty;
			string T20Code_1 = string.Empty;
			string T30Code_1 = string.Empty;
			string s01_1 = string.Empty;
			string s02_1 = string.Empty;
			string s03_1 = string.Empty;
			string s01_2 = string.Empty;
			string s03_2 = string.Empty;
			string s02_2 = string.Empty;
			string s04_1 = string.Empty;
			string s00_1 = string.Empty;
			int i_100 = 0;
			int i_85 = 0;
			int i_70 = 0;
			int i_70_1 = 0;
			int i_20 = 0;
			int i_55 = 0;
			int i_10 = 0;
			int i_60 = 0;
			int i_60_1 = 0;
			int i_70_2 = 0;
			int i_70_3 = 0;
			int i_25 = 0;
			int i_17 = 0;
			int i_18 = 0;
			int i_16 = 0;
			int i_9 = 0;
			double inflationAdjFactor = 0;
			int attainedAge = 0;
			double spread = 0;
			string s37_1 = string.Empty;
			string s01_3 = string.Empty;
			string s35_1 = string.Empty;
			string s20_1 = string.Empty;
			string sAcmeWLMainCoverageCodeBase = string.Empty;
			string BasicSchedule = string.Empty;
			string MinimumSchedule = string.Empty;
			string MaximumSchedule = string.Empty;
			string IllustrationIndex = string.Empty;
			string s01_4 = string.Empty;
			string s02_3 = string.Empty;
			string s00_2 = string.Empty;
			string s04_2 = string.Empty;
			string s71_1 = string.Empty;
			string s34_1 = string.Empty;
			string s01_5 = string.Empty;
			string s02_4 = string.Empty;
			string s03_3 = string.Empty;
			string s04_3 = string.Empty;
			string s04_4 = string.Empty;
			string s22_1 = string.Empty;
			string s34_2 = string.Empty;
			string s75_1 = string.Empty;
			string s76_1 = string.Empty;
			string s77_1 = string.Empty;
			string s78_1 = string.Empty;
			string s08_1 = string.Empty;
			string s80_1 = string.Empty;
			string s71_2 = string.Empty;
			double dConvertToPercent = 0;
			string sProductVariationIdLP10 = string.Empty;
			string sProductVariationIdLP15 = string.Empty;
			string sProductVariationIdLP20 = string.Empty;
			string sProductVariationIdYRT100 = string.Empty;
			string sSPPLSplitTypeCodeAnchor = string.Empty;
			string s01_6 = string.Empty;
			string s02_5 = string.Empty;
			string s03_4 = string.Empty;
			string s01_7 = string.Empty;
			string s02_6 = string.Empty;
			string s1618_1 = string.Empty;
			List<double?> nTotalBasePremiumWithPolFee = new List<double?>();
			List<double?> nPrimaryTotalTermPremium = new List<double?>();
			List<double?> nPrimaryAdditionalTotalTermPremium = new List<double?>();
			List<double?> nSecondaryTotalTermPremium = new List<double?>();
			List<double?> nSecondaryAdditionalTotalTermPremium = new List<double?>();
			List<double?> nPrimaryTotalADBPremium = new List<double?>();
			List<double?> nSecondaryTotalADBPremium = new List<double?>();
			List<double?> nPrimaryTotalCTBPremium = new List<double?>();
			List<double?> nSecondaryTotalCTBPremium = new List<double?>();
			List<double?> nTotalGIBPremium = new List<double?>();
			List<double?> nTotalBVPBPremium = new List<double?>();
			List<double?> nTempTotalTermPremium = new List<double?>();
			List<double?> nTempTotalADBPremium = new List<double?>();
			List<double?> nTempTotalCTBPremium = new List<double?>();
			List<double?> nTempTotalRiderPremium = new List<double?>();
			List<double?> nUpdatedTotalBasePremium = new List<double?>();
			List<double?> nPrimaryTDBPremiumPmt = new List<double?>();
			List<double?> nPrimaryTDBCOIRate = new List<double?>();
			List<double?> nSecondaryTDBCOIRate = new List<double?>();
			List<double?> norginalPrimaryTDBPremiumPmt = new List<double?>();
			List<double?> norginalPrimaryTDBPremiumPct = new List<double?>();
			List<double?> norginalSecondaryTDBPremiumPmt = new List<double?>();
			List<double?> norginalSecondaryTDBPremiumPct = new List<double?>();
			// The locals set from here to the list section are fixed values; of these, only spread
			// feeds the calculation below.
			nDisabilityMaxAge = AsHelper.ToDouble(999999999999L);
			IInsPeriod = AsHelper.ToInt(1);
			nTerm_1 = AsHelper.ToDouble(1);
			nSecondaryTerm_1 = AsHelper.ToDouble(0);
			i_Zero = AsHelper.ToInt(0);
			iMinusOne = AsHelper.ToInt(-1);
			nMinusOne_1 = AsHelper.ToDouble(-1.0);
			sChecked = Convert.ToString("CHECKED");
			sUnChecked = Convert.ToString("UNCHECKED");
			bTrue = AsHelper.ToBool(true);
			bFalse = AsHelper.ToBool(false);
			sWLPRMTypePrimaryCode = Convert.ToString("01");
			sWLPRMFreqCodeAnnual = Convert.ToString("00");
			i_POne = AsHelper.ToInt(1);
			I_Zero = AsHelper.ToInt(0);
			sAcmeWLSolveCodeFace = Convert.ToString("NA");
			DOUBLE_PI = AsHelper.ToDouble(3.141592);
			const_2 = AsHelper.ToInt(2);
			W01_1 = Convert.ToString("01");
			W10_1 = Convert.ToString("02");
			W111_1 = Convert.ToString("01");
			W03_1 = Convert.ToString("03");
			W101_1 = Convert.ToString("01");
			W120_1 = Convert.ToString("12");
			W99_1 = Convert.ToString("99");
			T10Code_1 = Convert.ToString("T10");
			T10RPBCode_1 = Convert.ToString("T10RPB");
			T15Code_1 = Convert.ToString("T15");
			T20Code_1 = Convert.ToString("T20");
			T30Code_1 = Convert.ToString("T30");
			s01_1 = Convert.ToString("01");
			s02_1 = Convert.ToString("02");
			s03_1 = Convert.ToString("03");
			s01_2 = Convert.ToString("01");
			s03_2 = Convert.ToString("03");
			s02_2 = Convert.ToString("02");
			s04_1 = Convert.ToString("04");
			s00_1 = Convert.ToString("00");
			i_100 = AsHelper.ToInt(100);
			i_85 = AsHelper.ToInt(85);
			i_70 = AsHelper.ToInt(70);
			i_70_1 = AsHelper.ToInt(70);
			i_20 = AsHelper.ToInt(20);
			i_55 = AsHelper.ToInt(55);
			i_10 = AsHelper.ToInt(10);
			i_60 = AsHelper.ToInt(60);
			i_60_1 = AsHelper.ToInt(60);
			i_70_2 = AsHelper.ToInt(70);
			i_70_3 = AsHelper.ToInt(70);
			i_25 = AsHelper.ToInt(25);
			i_17 = AsHelper.ToInt(17);
			i_18 = AsHelper.ToInt(18);
			i_16 = AsHelper.ToInt(16);
			i_9 = AsHelper.ToInt(9);
			// spread (0.09) is the factor that turns each rounded TDB payment into the figure
			// stored under the Monthly keys at the end. Changing it changes both Monthly outputs
			// but neither payment list.
			inflationAdjFactor = AsHelper.ToDouble(1.035);
			attainedAge = AsHelper.ToInt(8);
			spread = AsHelper.ToDouble(0.09);
			s37_1 = Convert.ToString("37");
			s01_3 = Convert.ToString("01");
			s35_1 = Convert.ToString("35");
			s20_1 = Convert.ToString("20");
			sAcmeWLMainCoverageCodeBase = Convert.ToString("07");
			BasicSchedule = Convert.ToString("00");
			MinimumSchedule = Convert.ToString("01");
			MaximumSchedule = Convert.ToString("02");
			IllustrationIndex = Convert.ToString("00");
			s01_4 = Convert.ToString("01");
			s02_3 = Convert.ToString("02");
			s00_2 = Convert.ToString("00");
			s04_2 = Convert.ToString("04");
			s71_1 = Convert.ToString("71");
			s34_1 = Convert.ToString("34");
			s01_5 = Convert.ToString("01");
			s02_4 = Convert.ToString("02");
			s03_3 = Convert.ToString("03");
			s04_3 = Convert.ToString("04");
			s04_4 = Convert.ToString("04");
			s22_1 = Convert.ToString("22");
			s34_2 = Convert.ToString("34");
			s75_1 = Convert.ToString("75");
			s76_1 = Convert.ToString("76");
			s77_1 = Convert.ToString("77");
			s78_1 = Convert.ToString("78");
			s08_1 = Convert.ToString("08");
			s80_1 = Convert.ToString("80");
			s71_2 = Convert.ToString("71");
			dConvertToPercent = AsHelper.ToDouble(100.0);
			sProductVariationIdLP10 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10");
			sProductVariationIdLP15 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15");
			sProductVariationIdLP20 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20");
			sProductVariationIdYRT100 = Convert.ToString("SELDEVEX_SSPPL_BASE_YRT100");
			sSPPLSplitTypeCodeAnchor = Convert.ToString("ANCHOR");
			dConvertToPercent = AsHelper.ToDouble(100.0);
			s01_6 = Convert.ToString("01");
			s02_5 = Convert.ToString("02");
			s03_4 = Convert.ToString("03");
			s01_7 = Convert.ToString("01");
			s02_6 = Convert.ToString("02");
			s1618_1 = Convert.ToString("1618");
			// Each input list follows the same three-step pattern: an empty list is built and then
			// replaced by the object stored under the key. The explicit cast throws
			// InvalidCastException if that object is not a List<double?>, so earlier steps must
			// store exactly that type.
			nTotalBasePremiumWithPolFee = new List<double?>(AsHelper.ToInt(0));
			nTotalBasePremiumWithPolFee.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			// The working list is the stored object itself. Any later change to it through this
			// reference would also change the dictionary's entry.
			nTotalBasePremiumWithPolFee = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumWithPolFeeArrayKey");
			nPrimaryTotalTermPremium = new List<double?>(AsHelper.ToInt(0));
			nPrimaryTotalTermPremium.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			nPrimaryTotalTermPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey");
			nPrimaryAdditionalTotalTermPremium = new List<double?>(AsHelper.ToInt(0));
			nPrimaryAdditionalTotalTermPremium.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			nPrimaryAdditionalTotalTermPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey");
			nSecondaryTotalTermPremium = new List<double?>(AsHelper.ToInt(0));
			nSecondaryTotalTermPremium.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			nSecondaryTotalTermPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey");
			nSecondaryAdditionalTotalTermPremium = new List<double?>(AsHelper.ToInt(0));
			nSecondaryAdditionalTotalTermPremium.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			nSecondaryAdditionalTotalTermPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey");
			nPrimaryTotalADBPremium = new List<double?>(AsHelper.ToInt(0));
			nPrimaryTotalADBPremium.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			nPrimaryTotalADBPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey");
			nSecondaryTotalADBPremium = new List<double?>(AsHelper.ToInt(0));
			nSecondaryTotalADBPremium.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			nSecondaryTotalADBPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey");
			nPrimaryTotalCTBPremium = new List<double?>(AsHelper.ToInt(0));
			nPrimaryTotalCTBPremium.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			nPrimaryTotalCTBPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");
			nSecondaryTotalCTBPremium = new List<double?>(AsHelper.ToInt(0));
			nSecondaryTotalCTBPremium.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			nSecondaryTotalCTBPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");
			nTotalGIBPremium = new List<double?>(AsHelper.ToInt(0));
			nTotalGIBPremium.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			nTotalGIBPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalGIBPremiumArrayKey");
			nTotalBVPBPremium = new List<double?>(AsHelper.ToInt(0));
			nTotalBVPBPremium.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			nTotalBVPBPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBVPBPremiumArrayKey");
			// Each block sizes its target from AsHelper.GetMinLength over its inputs, then reads
			// every input at each index up to that count. Every input must therefore have at least
			// that many elements, and each element must be non-null, because .Value on a null
			// double? throws InvalidOperationException.
			AsHelper.Resize(ref nTempTotalTermPremium, AsHelper.GetMinLength(nPrimaryTotalTermPremium, nPrimaryAdditionalTotalTermPremium, nSecondaryTotalTermPremium, nSecondaryAdditionalTotalTermPremium));
			for (int i =0; i<nTempTotalTermPremium.Count; i++)
			{
				// Total term premium per index is the sum of primary, primary additional,
				// secondary and secondary additional term premiums; for example, 100 + 20 + 60 +
				// 20 gives 200.
				nTempTotalTermPremium[i] = nPrimaryTotalTermPremium[i].Value + nPrimaryAdditionalTotalTermPremium[i].Value + nSecondaryTotalTermPremium[i].Value + nSecondaryAdditionalTotalTermPremium[i].Value;
			}
			// Despite its name, this list holds the primary ADB plus primary CTB premium for each
			// index.
			AsHelper.Resize(ref nTempTotalADBPremium, AsHelper.GetMinLength(nPrimaryTotalADBPremium, nPrimaryTotalCTBPremium));
			for (int i =0; i<nTempTotalADBPremium.Count; i++)
			{
				nTempTotalADBPremium[i] = nPrimaryTotalADBPremium[i].Value + nPrimaryTotalCTBPremium[i].Value;
			}
			// Despite its name, this list holds the secondary ADB plus secondary CTB premium for
			// each index, the secondary counterpart of the list above.
			AsHelper.Resize(ref nTempTotalCTBPremium, AsHelper.GetMinLength(nSecondaryTotalADBPremium, nSecondaryTotalCTBPremium));
			for (int i =0; i<nTempTotalCTBPremium.Count; i++)
			{
				nTempTotalCTBPremium[i] = nSecondaryTotalADBPremium[i].Value + nSecondaryTotalCTBPremium[i].Value;
			}
			// Rider total per index combines the two ADB-plus-CTB sums with the GIB and BVPB
			// premiums. It must run after both blocks above, since it reads their results.
			AsHelper.Resize(ref nTempTotalRiderPremium, AsHelper.GetMinLength(nTempTotalADBPremium, nTempTotalCTBPremium, nTotalGIBPremium, nTotalBVPBPremium));
			for (int i =0; i<nTempTotalRiderPremium.Count; i++)
			{
				nTempTotalRiderPremium[i] = nTempTotalADBPremium[i].Value + nTempTotalCTBPremium[i].Value + nTotalGIBPremium[i].Value + nTotalBVPBPremium[i].Value;
			}
			// Combines base premium with policy fee, the term total and the rider total into the
			// amount every TDB figure is derived from. For example, 1000 + 200 + 50 gives 1250 for
			// that index.
			AsHelper.Resize(ref nUpdatedTotalBasePremium, AsHelper.GetMinLength(nTotalBasePremiumWithPolFee, nTempTotalTermPremium, nTempTotalRiderPremium));
			for (int i =0; i<nUpdatedTotalBasePremium.Count; i++)
			{
				nUpdatedTotalBasePremium[i] = nTotalBasePremiumWithPolFee[i].Value + nTempTotalTermPremium[i].Value + nTempTotalRiderPremium[i].Value;
			}
			// Sized from the single updated total, so this list has exactly as many entries as
			// nUpdatedTotalBasePremium.
			AsHelper.Resize(ref nPrimaryTDBPremiumPmt, AsHelper.GetMinLength(nUpdatedTotalBasePremium));
			for (int i =0; i<nPrimaryTDBPremiumPmt.Count; i++)
			{
				// Scales each total by 0.01 and passes it through TruncateNumber with 3; for
				// example, 1250 gives 12.5, which the truncation leaves as it is.
				nPrimaryTDBPremiumPmt[i] = AsHelper.TruncateNumber(nUpdatedTotalBasePremium[i].Value * 0.01, 3);
			}
			// The COI rate lists follow the same read-and-cast pattern as the premium lists and
			// must also be List<double?> under their keys.
			nPrimaryTDBCOIRate = new List<double?>(AsHelper.ToInt(0));
			nPrimaryTDBCOIRate.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			nPrimaryTDBCOIRate = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTDBCOIRateArrayKey");
			nSecondaryTDBCOIRate = new List<double?>(AsHelper.ToInt(0));
			nSecondaryTDBCOIRate.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			nSecondaryTDBCOIRate = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTDBCOIRateArrayKey");
			// Primary TDB payment per index is the primary COI rate times the scaled total,
			// rounded with 2. For example, a rate of 2.4 times 12.5 gives 30.
			AsHelper.Resize(ref norginalPrimaryTDBPremiumPmt, AsHelper.GetMinLength(nPrimaryTDBCOIRate, nPrimaryTDBPremiumPmt));
			for (int i =0; i<norginalPrimaryTDBPremiumPmt.Count; i++)
			{
				norginalPrimaryTDBPremiumPmt[i] = AsHelper.Round(nPrimaryTDBCOIRate[i].Value * nPrimaryTDBPremiumPmt[i].Value, 2);
			}
			// Each primary payment is multiplied by spread and rounded with 2; for example, 30
			// times 0.09 gives 2.7.
			AsHelper.Resize(ref norginalPrimaryTDBPremiumPct, AsHelper.GetMinLength(norginalPrimaryTDBPremiumPmt));
			for (int i =0; i<norginalPrimaryTDBPremiumPct.Count; i++)
			{
				norginalPrimaryTDBPremiumPct[i] = AsHelper.Round(norginalPrimaryTDBPremiumPmt[i].Value * spread, 2);
			}
			// The secondary payment multiplies the secondary COI rate by the same scaled total
			// used for the primary, so both depend on the combined primary and secondary premiums
			// above. Its length is limited by the shorter of those two lists.
			AsHelper.Resize(ref norginalSecondaryTDBPremiumPmt, AsHelper.GetMinLength(nSecondaryTDBCOIRate, nPrimaryTDBPremiumPmt));
			for (int i =0; i<norginalSecondaryTDBPremiumPmt.Count; i++)
			{
				norginalSecondaryTDBPremiumPmt[i] = AsHelper.Round(nSecondaryTDBCOIRate[i].Value * nPrimaryTDBPremiumPmt[i].Value, 2);
			}
			// Computed from the secondary payments exactly as the primary figures are from theirs,
			// so it has the same length as norginalSecondaryTDBPremiumPmt.
			AsHelper.Resize(ref norginalSecondaryTDBPremiumPct, AsHelper.GetMinLength(norginalSecondaryTDBPremiumPmt));
			for (int i =0; i<norginalSecondaryTDBPremiumPct.Count; i++)
			{
				norginalSecondaryTDBPremiumPct[i] = AsHelper.Round(norginalSecondaryTDBPremiumPmt[i].Value * spread, 2);
			}
			// The two payment lists go under the Total keys and the spread-scaled lists under the
			// Monthly keys. These writes must come last, after all four lists are filled.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey", norginalPrimaryTDBPremiumPmt);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey", norginalSecondaryTDBPremiumPmt);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryTotalTDBPremiumArrayKey", norginalPrimaryTDBPremiumPct);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryTotalTDBPremiumArrayKey", norginalSecondaryTDBPremiumPct);
			return PremiumsDataCollection;
		}
	}
}
