/*
 * Computes the per-year LTCCO premium schedule for an illustration and stores it in the premiums
 * dictionary, along with the capped conversion amount and a derived benefit amount. Two per-year
 * trigger arrays from the segment data are multiplied into one mask. A per-year rate array comes
 * either from Function_CIIIllustrationCalcLTCCOCOIRateArray or from an earlier pass, depending on
 * the trial-solve flag. Masked rates are applied to the base amount, capped by a segment limit, to
 * build the annual premiums, and each annual value is then scaled into a monthly one. The same
 * rate-array key is read on the trial-solve path and written back at the end, which links
 * successive passes.
 */
using System;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System.Linq;
using System.Collections.Generic;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    public static class Function_CIIIllustrationCalcLTCCOPremium
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Updates PremiumsDataCollection in place and returns that same dictionary. Output lengths
        /// follow the shortest input array, not YearsToIllustrateKey.
        /// </summary>
        public static Dictionary<string,object> Execute(IllustrationContext illusCtx, Dictionary<string,object> IllustrationInputDataCollection, Dictionary<string,object> SegmentsDataCollection, Dictionary<string,object> RolesDataCollection, Dictionary<string,object> PremiumsDataCollection)
{
			double ai = 0; 			int aj = 0; 			double ak = 0; 			double al = 0; 			int am = 0;
			int an = 0; 			double ao = 0; 			string ap = String.Empty; 			string aq = String.Empty; 			bool ar = false;
			bool @as = false; 			string at = String.Empty; 			string au = String.Empty; 			int av = 0; 			int aw = 0;
			string ax = String.Empty; 			double ay = 0; 			int az = 0; 			string ba = String.Empty; 			string bb = String.Empty; 			string bc = String.Empty; 			string bd = String.Empty;
			string be = String.Empty; 			string bf = String.Empty; 			string bg = String.Empty; 			string bh = String.Empty; 			string bi = String.Empty; 			string bj = String.Empty; 			string bk = String.Empty; 			string bl = String.Empty;
			string bm = String.Empty;
			int bn = 0; 			int bo = 0; 			int bp = 0; 			int bq = 0; 			int br = 0; 			int bs = 0;
			int bt = 0; 			int bu = 0; 			int bv = 0; 			int bw = 0; 			double bx = 0; 			double by = 0; 			string bz = String.Empty; 			string ca = String.Empty; 			string cb = String.Empty; 			string cc = String.Empty; 			string cd = String.Empty; 			string ce = String.Empty; 			string cf = String.Empty; 			string cg = String.Empty; 			string ch = String.Empty; 			string ci = String.Empty; 			string cj = String.Empty; 			string ck = String.Empty; 			string cl = String.Empty; 			string cm = String.Empty; 			string cn = String.Empty; 			string co = String.Empty; 			string cp = String.Empty; 			string cq = String.Empty; 			string cr = String.Empty; 			string cs = String.Empty; 			string ct = String.Empty; 			string cu = String.Empty; 			string cv = String.Empty; 			string cw = String.Empty; 			string cx = String.Empty; 			string cy = String.Empty; 			
double cz = 0; 			double da = 0; 			double db = 0; 			double dc = 0; 			double dd = 0; 			double de = 0; 			double df = 0; 			double dg = 0; 			int dh = 0; 			int di = 0; 			string dj = String.Empty; 			string dk = String.Empty; 			string dl = String.Empty; 			string dm = String.Empty; 			string dn = String.Empty; 			string @do = String.Empty; 			double dp = 0; 			double dq = 0; 			int dr = 0; 			List<int?> ds = new List<int?>(); 			List<int?> dt = new List<int?>(); 			DateTime? du = DateTime.MinValue; 			double dv = 0; 			List<double?> dw = new List<double?>(); 			int dx = 0; 			string dy = String.Empty; 			double dz = 0; 			double ea = 0; 			List<double?> eb = new List<double?>(); 			List<double?> ec = new List<double?>(); 			ai = AsHelper.ToDouble(999999999999);
			// aj (1) and am (0) are compared with ExecutingTrialSolveKey further down to choose
			// where the rate array comes from.
			aj = AsHelper.ToInt(1);
			ak = AsHelper.ToDouble(1);
			// al (0) is the fill value for the zero-initialised double arrays.
			al = AsHelper.ToDouble(0);
			am = AsHelper.ToInt(0);
			an = AsHelper.ToInt(-1);
			ao = AsHelper.ToDouble(-1);
			ap = Convert.ToString("CHECKED");
			aq = Convert.ToString("UNCHECKED");
			ar = AsHelper.ToBool(true);
			@as = AsHelper.ToBool(false);
			at = Convert.ToString("01");
			au = Convert.ToString("00");
			av = AsHelper.ToInt(1);
			aw = AsHelper.ToInt(0);
			ax = Convert.ToString("NA");
			ay = AsHelper.ToDouble(3.141592);
			az = AsHelper.ToInt(2);
			ba = Convert.ToString("01");
			bb = Convert.ToString("03");
			bc = Convert.ToString("01");
			bd = Convert.ToString("12");
			be = Convert.ToString("99");
			bf = Convert.ToString("01");
			bg = Convert.ToString("02");
			bh = Convert.ToString("03");
			bi = Convert.ToString("01");
			bj = Convert.ToString("03");
			bk = Convert.ToString("02");
			bl = Convert.ToString("04");
			bm = Convert.ToString("00");
			bn = AsHelper.ToInt(100);
			bo = AsHelper.ToInt(65);
			bp = AsHelper.ToInt(60);
			bq = AsHelper.ToInt(60);
			br = AsHelper.ToInt(70);
			bs = AsHelper.ToInt(70);
			bt = AsHelper.ToInt(25);
			bu = AsHelper.ToInt(17);
			bv = AsHelper.ToInt(18);
			bw = AsHelper.ToInt(16);
			// bx is the factor that turns each annual premium entry into its monthly entry.
			bx = AsHelper.ToDouble(0.09);
			by = AsHelper.ToDouble(12);
			bz = Convert.ToString("37");
			ca = Convert.ToString("01");
			cb = Convert.ToString("35");
			cc = Convert.ToString("20");
			cd = Convert.ToString("07");
			ce = Convert.ToString("00");
			cf = Convert.ToString("01");
			cg = Convert.ToString("02");
			ch = Convert.ToString("00");
			ci = Convert.ToString("01");
			cj = Convert.ToString("02");
			ck = Convert.ToString("01");
			cl = Convert.ToString("02");
			cm = Convert.ToString("03");
			cn = Convert.ToString("04");
			co = Convert.ToString("04");
			cp = Convert.ToString("76");
			cq = Convert.ToString("77");
			cr = Convert.ToString("71");
			cs = Convert.ToString("69");
			ct = Convert.ToString("72");
			cu = Convert.ToString("01");
			cv = Convert.ToString("02");
			cw = Convert.ToString("03");
			cx = Convert.ToString("01");
			cy = Convert.ToString("02");
			cz = AsHelper.ToDouble(50000);
			da = AsHelper.ToDouble(50000);
			db = AsHelper.ToDouble(50000);
			dc = AsHelper.ToDouble(100000);
			dd = AsHelper.ToDouble(250000);
			de = AsHelper.ToDouble(500000);
			df = AsHelper.ToDouble(50000);
			dg = AsHelper.ToDouble(100000);
			dh = AsHelper.ToInt(6);
			di = AsHelper.ToInt(4);
			dj = Convert.ToString("SLF_CII_T10_LIFEPAY");
			dk = Convert.ToString("SLF_CII_T75_LIFEPAY");
			dl = Convert.ToString("SLF_CII_T100_LIFEPAY");
			dm = Convert.ToString("SLF_CII_T75_LIMPAY15");
			dn = Convert.ToString("SLF_CII_T100_LIMPAY10");
			@do = Convert.ToString("SLF_CII_T100_LIMPAY15");
			dp = AsHelper.ToDouble(-3);
			dq = AsHelper.ToDouble(-2);
			// dr only sizes the placeholder arrays; the loops below run to the lengths of the
			// arrays taken from the dictionaries.
			dr = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
			ds = new List<int?>(AsHelper.ToInt(dr));
			ds.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(dr)));
			// The zero-filled list is discarded and ds now refers to the stored base trigger
			// array, so its length is whatever the segment data holds.
			ds = (List<int?>) AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseCOITriggerArrayKey");
			dt = new List<int?>(AsHelper.ToInt(dr));
			dt.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(dr)));
			dt = (List<int?>) AsHelper.ItemAtIndex(SegmentsDataCollection, "LTCCOCOITriggerArrayKey");
			// Trimming dt to the shorter trigger array keeps the loop from indexing past ds. Each
			// entry becomes LTCCO trigger times base trigger, so 1×1 gives 1 and 1×0 gives 0: a
			// year is active only when both triggers are set. A null entry throws at .Value.
			AsHelper.Resize(ref dt, AsHelper.GetMinLength(dt, ds));
			for (int o = 0; o < dt.Count; o ++)
			{
			dt[o] = dt[o].Value * ds[o].Value;
			}
			
			du = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
			dv = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseAmountKey"));
			dw = new List<double?>(AsHelper.ToInt(dr));
			dw.AddRange(Enumerable.Repeat<double?>(al, AsHelper.ToInt(dr)));
			// Flag 0 runs the rate-array function, which fills dw through its ref parameter. Flag
			// 1 reuses the array stored earlier under LTCCOCOIRateArrayKey. Any other value leaves
			// dw as dr zeros, so every premium comes out 0.
			dx = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "ExecutingTrialSolveKey"));
			if (dx == am)
			{
			dy = Function_CIIIllustrationCalcLTCCOCOIRateArray.Execute(illusCtx, IllustrationInputDataCollection, SegmentsDataCollection, RolesDataCollection, PremiumsDataCollection, ref dw);
			}
			
			if (dx == aj)
			{
			dw = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "LTCCOCOIRateArrayKey");
			}
			
			// The base amount is limited by the capped amount. For example, a base of 300000 with
			// a cap of 250000 gives dv = 250000, and ea = truncate(250000 / 200) = 1250.
			dz = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "LTCCO_CAPPED_AMOUNTKey"));
			dv = AsHelper.MinOf(dz, dv);
			ea = AsHelper.TruncateNumber(dv / 200.0, 0);
			eb = new List<double?>(AsHelper.ToInt(dr));
			eb.AddRange(Enumerable.Repeat<double?>(al, AsHelper.ToInt(dr)));
			// eb runs to the shorter of dw and dt. Rates are applied per thousand: a rate of 2.5
			// on dv = 100000 with trigger 1 gives 2.5 × 100000 × 0.001 × 1 = 250.00, while trigger
			// 0 gives 0.
			AsHelper.Resize(ref eb, AsHelper.GetMinLength(dw, dt));
			for (int p = 0; p < eb.Count; p ++)
			{
			eb[p] = AsHelper.Round(dw[p].Value * dv * 0.001 * dt[p].Value, 2);
			}
			
			// ec starts empty and is sized to eb's length by the resize, so the monthly array
			// matches the annual one entry for entry. For example, 250.00 × 0.09 gives 22.50.
			ec = new List<double?>(AsHelper.ToInt(0));
			ec.AddRange(Enumerable.Repeat<double?>(al, AsHelper.ToInt(0)));
			AsHelper.Resize(ref ec, AsHelper.GetMinLength(eb));
			for (int q = 0; q < ec.Count; q ++)
			{
			ec[q] = AsHelper.Round((double) eb[q] * bx, 2);
			}
			
			// The rate array is written back whichever path produced it, so a later pass with the
			// trial-solve flag set to 1 can read it. The conversion amount stored is the capped
			// dv, not the original base amount.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "LTCCOCOIRateArrayKey", dw);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "LTCCOPremiumArrayKey", eb);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyLTCCOPremiumArrayKey", ec);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "IllusSummaryLTCCOConversionAmountKey", dv);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "IllusSummaryLTCCOBenefitAmountKey", ea);
			return PremiumsDataCollection;
		}

    }
}
