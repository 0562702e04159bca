/*
 * Works out a reduced paid-up face amount for a universal life illustration and records it for
 * each call while the policy is neither lapsed nor already converted. It also converts the policy
 * when the election trigger for the current month asks for it. Execute reads the lapse and reduced
 * paid-up flags once at the start. Those two flags pick one of two complementary blocks, so each
 * call appends exactly one value to the yearly reduced paid-up face array. If the policy is
 * neither lapsed nor converted, it derives an amount from attained age and the first base
 * segment's issue face; it may then convert every base segment and move the fund value into the
 * transfer key. Otherwise it records zero for both the transfer and that year's face. The scenario
 * and segment dictionaries are changed in place, and the scenario dictionary is returned.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    
    public static class Function_ULIllustrationProcessRPU
    {
        /// <summary>
        /// The helper is resolved once from the Ninject kernel when the class is first used, and
        /// every conversion and collection read or write in Execute goes through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// ScenarioDataCollection carries the scenario values and flags, and OutputArraysCollection
        /// holds the yearly output lists. Both are read and written in place, and the output
        /// collection is handed back through the ref parameter.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection, Dictionary<string, object> OutputArraysCollection, ref Dictionary<string, object> oOutputArraysCollection)
        {
            double ai = 0;
            int aj = 0;
            double ak = 0;
            double al = 0;
            int am = 0;
            int an = 0;
            double ao = 0;
            string ap = string.Empty;
            string aq = string.Empty;
            bool ar = false;
            bool @as = false;
            string at = string.Empty;
            string au = string.Empty;
            int av = 0;
            int aw = 0;
            string ax = string.Empty;
            double ay = 0;
            int az = 0;
            string ba = string.Empty;
            string bb = string.Empty;
            string bc = string.Empty;
            string bd = string.Empty;
            string be = string.Empty;
            string bf = string.Empty;
            string bg = string.Empty;
            string bh = string.Empty;
            string bi = string.Empty;
            string bj = string.Empty;
            string bk = string.Empty;
            string bl = string.Empty;
            string bm = string.Empty;
            string bn = string.Empty;
            string bo = string.Empty;
            string bp = string.Empty;
            string bq = string.Empty;
            string br = string.Empty;
            string bs = string.Empty;
            string bt = string.Empty;
            string bu = string.Empty;
            string bv = string.Empty;
            string bw = string.Empty;
            string bx = string.Empty;
            string by = string.Empty;
            string bz = string.Empty;
            string ca = string.Empty;
            string cb = string.Empty;
            string cc = string.Empty;
            string cd = string.Empty;
            string ce = string.Empty;
            string cf = string.Empty;
            string cg = string.Empty;
            string ch = string.Empty;
            string ci = string.Empty;
            string cj = string.Empty;
            string ck = string.Empty;
            string cl = string.Empty;
            string cm = string.Empty;
            string cn = string.Empty;
            string co = string.Empty;
            string cp = string.Empty;
            string cq = string.Empty;
            string cr = string.Empty;
            string cs = string.Empty;
            string ct = string.Empty;
            string cu = string.Empty;
            string cv = string.Empty;
            string cw = string.Empty;
            string cx = string.Empty;
            string cy = string.Empty;
            string cz = string.Empty;
            string da = string.Empty;
            string db = string.Empty;
            string dc = string.Empty;
            string dd = string.Empty;
            string de = string.Empty;
            string df = string.Empty;
            string dg = string.Empty;
            string dh = string.Empty;
            string di = string.Empty;
            string dj = string.Empty;
            string dk = string.Empty;
            string dl = string.Empty;
            string dm = string.Empty;
            string dn = string.Empty;
            string @do = string.Empty;
            string dp = string.Empty;
            string dq = string.Empty;
            string dr = string.Empty;
            string ds = string.Empty;
            string dt = string.Empty;
            string du = string.Empty;
            string dv = string.Empty;
            string dw = string.Empty;
            string dx = string.Empty;
            string dy = string.Empty;
            string dz = string.Empty;
            string ea = string.Empty;
            string eb = string.Empty;
            string ec = string.Empty;
            string ed = string.Empty;
            string ee = string.Empty;
            string ef = string.Empty;
            string eg = string.Empty;
            string eh = string.Empty;
            int ei = 0;
            int ej = 0;
            int ek = 0;
            bool el = false;
            bool em = false;
            Dictionary<string, object> en = new Dictionary<string, object>();
            int eo = 0;
            int ep = 0;
            int eq = 0;
            Dictionary<string, object> er = new Dictionary<string, object>();
            List<string> es = new List<string>();
            string et = string.Empty;
            string eu = string.Empty;
            int ev = 0;
            int ew = 0;
            double ex = 0;
            string ey = string.Empty;
            double ez = 0;
            int fa = 0;
            int fb = 0;
            List<int?> fc = new List<int?>();
            int fd = 0;
            int fe = 0;
            int ff = 0;
            string fg = string.Empty;
            string fh = string.Empty;
            List<double?> fi = new List<double?>();
            string fj = string.Empty;
            List<double?> fk = new List<double?>();
            string fl = string.Empty;
            List<double?> fm = new List<double?>();
            string fn = string.Empty;
            List<double?> fo = new List<double?>();
            string fp = string.Empty;
            double fq = 0;
            List<string> fr = new List<string>();
            int fs = 0;
            int ft = 0;
            string fu = string.Empty;
            double fv = 0;
            List<double?> fw = new List<double?>();
            Dictionary<string, object> fx = new Dictionary<string, object>();
			int fy = 0;
			int fz = 0;
            // Of these values, the logic below relies on aj (1, the loop step and month offset),
            // am (0, the start index), al (0.0, the default and reset amount), ar and @as (true
            // and false for flag tests), av (1, the election value), and co and cp (the status
            // codes written to segments).
            ai = AsHelper.ToDouble(999999999999);
            aj = AsHelper.ToInt(1);
            ak = AsHelper.ToDouble(1);
            al = AsHelper.ToDouble(0);
            am = AsHelper.ToInt(0);
            an = AsHelper.ToInt(-1);
            ao = AsHelper.ToDouble(-1);
            ap = System.Convert.ToString("CHECKED");
            aq = System.Convert.ToString("UNCHECKED");
            ar = AsHelper.ToBool(true);
            @as = AsHelper.ToBool(false);
            at = System.Convert.ToString("01");
            au = System.Convert.ToString("00");
            av = AsHelper.ToInt(1);
            aw = AsHelper.ToInt(0);
            ax = System.Convert.ToString("NA");
            ay = AsHelper.ToDouble(3.141592);
            az = AsHelper.ToInt(2);
            ba = System.Convert.ToString("01");
            bb = System.Convert.ToString("02");
            bc = System.Convert.ToString("01");
            bd = System.Convert.ToString("02");
            be = System.Convert.ToString("01");
            bf = System.Convert.ToString("03");
            bg = System.Convert.ToString("01");
            bh = System.Convert.ToString("12");
            bi = System.Convert.ToString("T10");
            bj = System.Convert.ToString("T10RPB");
            bk = System.Convert.ToString("T15");
            bl = System.Convert.ToString("T20");
            bm = System.Convert.ToString("T30");
            bn = System.Convert.ToString("01");
            bo = System.Convert.ToString("02");
            bp = System.Convert.ToString("03");
            bq = System.Convert.ToString("01");
            br = System.Convert.ToString("03");
            bs = System.Convert.ToString("02");
            bt = System.Convert.ToString("04");
            bu = System.Convert.ToString("37");
            bv = System.Convert.ToString("01");
            bw = System.Convert.ToString("35");
            bx = System.Convert.ToString("20");
            by = System.Convert.ToString("07");
            bz = System.Convert.ToString("00");
            ca = System.Convert.ToString("01");
            cb = System.Convert.ToString("02");
            cc = System.Convert.ToString("01");
            cd = System.Convert.ToString("02");
            ce = System.Convert.ToString("00");
            cf = System.Convert.ToString("11");
            cg = System.Convert.ToString("10");
            ch = System.Convert.ToString("79");
            ci = System.Convert.ToString("01");
            cj = System.Convert.ToString("04");
            ck = System.Convert.ToString("71");
            cl = System.Convert.ToString("34");
            cm = System.Convert.ToString("01");
            cn = System.Convert.ToString("02");
            co = System.Convert.ToString("03");
            cp = System.Convert.ToString("04");
            cq = System.Convert.ToString("01");
            cr = System.Convert.ToString("02");
            cs = System.Convert.ToString("34");
            ct = System.Convert.ToString("300");
            cu = System.Convert.ToString("341");
            cv = System.Convert.ToString("301");
            cw = System.Convert.ToString("340");
            cx = System.Convert.ToString("701");
            cy = System.Convert.ToString("700");
            cz = System.Convert.ToString("3401");
            da = System.Convert.ToString("3402");
            db = System.Convert.ToString("3403");
            dc = System.Convert.ToString("131");
            dd = System.Convert.ToString("137");
            de = System.Convert.ToString("520");
            df = System.Convert.ToString("530");
            dg = System.Convert.ToString("700");
            dh = System.Convert.ToString("701");
            di = System.Convert.ToString("01");
            dj = System.Convert.ToString("02");
            dk = System.Convert.ToString("01");
            dl = System.Convert.ToString("02");
            dm = System.Convert.ToString("03");
            dn = System.Convert.ToString("01");
            @do = System.Convert.ToString("02");
            dp = System.Convert.ToString("01");
            dq = System.Convert.ToString("02");
            dr = System.Convert.ToString("03");
            ds = System.Convert.ToString("04");
            dt = System.Convert.ToString("05");
            du = System.Convert.ToString("01");
            dv = System.Convert.ToString("02");
            dw = System.Convert.ToString("03");
            dx = System.Convert.ToString("04");
            dy = System.Convert.ToString("22");
            dz = System.Convert.ToString("34");
            ea = System.Convert.ToString("75");
            eb = System.Convert.ToString("76");
            ec = System.Convert.ToString("77");
            ed = System.Convert.ToString("78");
            ee = System.Convert.ToString("08");
            ef = System.Convert.ToString("80");
            eg = System.Convert.ToString("01");
            eh = System.Convert.ToString("02");
            ei = AsHelper.ToInt(3);
            ej = AsHelper.ToInt(1);
            ek = AsHelper.ToInt(2);
            // Both flags are read once here. Setting the reduced paid-up flag later in this call
            // does not change which block runs below.
            el = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "LapseFlagKey"));
            em = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTriggeredFlagKey"));
            // Only a policy that is neither lapsed nor already converted gets a new amount
            // computed and a chance to elect reduced paid-up.
            if ((el == @as) && (em == @as))
            {
                // The product rules map supplies the two entry conditions: a minimum attained age
                // and a minimum policy duration in years.
                en = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
                eo = AsHelper.ToInt(AsHelper.ItemAtIndex(en, "RPUMinimumAttainedAgeFromMap"));
                ep = AsHelper.ToInt(AsHelper.ItemAtIndex(en, "RPUMinimumDurationFromMap"));
                eq = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyYearKey"));
                er = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
                // The list built first is replaced by the stored list of base segment identifiers.
                // Only the entry at index 0 is used for the age and face lookups.
                es = new List<string>(AsHelper.ToInt(0));es.AddRange(Enumerable.Repeat((string)null, AsHelper.ToInt(0)));es = (List<string>)AsHelper.ItemAtIndex(er, "BaseSegmentsGUIDArrayKey");
                et = System.Convert.ToString(AsHelper.ItemAtIndex(es, am));
                // Per-segment values are stored in the segments dictionary under a field name
                // joined to the segment identifier by an underscore.
                eu = "EffIssueAge_" + et;
                ev = AsHelper.ToInt(AsHelper.ItemAtIndex(er, eu));
                eq = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyYearKey"));
                // Attained age is the first base segment's effective issue age plus the policy
                // year. For example, issue age 45 in policy year 25 gives 70.
                ew = ev + eq;
                // The amount stays 0 unless both minimums are met, so an ineligible year still
                // records a zero entry.
                ex = al;
                if (ew >= eo && eq >= ep)
                {
                    ey = "IssueFaceAmount_" + et;
                    ez = AsHelper.ToDouble(AsHelper.ItemAtIndex(er, ey));
                    // The factor starts at 0.4 at the minimum age and rises by 0.02 per year above
                    // it. For example, a minimum age of 65, attained age 70 and issue face 100000
                    // give (0.4 + 0.1) × 100000 = 50000.
                    ex = (0.4 + (0.02 * (ew - eo))) * ez;
                    // The amount is capped at the issue face. With the factor above, the cap is
                    // reached 30 years past the minimum age, where 0.4 + 0.6 = 1.0.
                    ex = AsHelper.MinOf(ez, ex);
                }
                // The amount is stored whether or not the policy converts, so later steps can read
                // the currently available figure.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUFaceAmountKey", ex);
                // The stored yearly list is appended to and then written back under the same key.
                // Each call adds one entry.
                fw = new List<double?>(AsHelper.ToInt(0));fw.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));fw = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRPUFaceAmountArrayKey");
				fw.Add(new double?(ex));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyRPUFaceAmountArrayKey", fw);
                fa = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
                // The illustration month is taken as one-based and turned into a zero-based index
                // into the election trigger list. For example, month 13 reads index 12.
                fb = fa - aj;
                fc = new List<int?>(AsHelper.ToInt(0));fc.AddRange(Enumerable.Repeat(new int?(am), AsHelper.ToInt(0)));fc = (List<int?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUElectionTriggerArrayKey");
                fd = AsHelper.ToInt(AsHelper.ItemAtIndex(fc, fb));
                // Only the value 1, with both minimums met, elects RPU. Any other value, including
                // 0, leaves the policy as it is.
                if (fd == av && ew >= eo && eq >= ep)
                {
                    // Setting this flag makes every later call skip this block and take the
                    // lapsed-or-converted branch below, which records zeros.
                    AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUTriggeredFlagKey", ar);
                    er = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
                    es = new List<string>(AsHelper.ToInt(0));es.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));es = (List<string>)AsHelper.ItemAtIndex(er, "BaseSegmentsGUIDArrayKey");
                    // The base segment list is read again here because the loop must cover every
                    // base segment, not just the first one used above.
                    fe = es.Count;
                    fy = am;
                    for (; fy < fe; fy += aj)
                    {
                        ff = fy;
                        et = System.Convert.ToString(AsHelper.ItemAtIndex(es, ff));
                        fg = "SegmentStatusCode_" + et;
                        // Each base segment gets the cp status code, and its issue face becomes
                        // the computed amount.
                        AsHelper.CollectionSetValue(er, fg, cp);
                        ey = "IssueFaceAmount_" + et;
                        AsHelper.CollectionSetValue(er, ey, ex);
                        // Both face keys are written on every pass with the same amount, so after
                        // the loop they simply hold that amount.
                        AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULKey", ex);
                        AsHelper.CollectionSetValue(er, "FaceAmountULKey", ex);
                        fh = "ExemptLayersFaceAmountArray_" + et;
                        // The exempt and indexed layer face and rate arrays are replaced by new
                        // empty lists, so no layer entries carry over into the converted segment.
                        fi = new List<double?>(AsHelper.ToInt(0));fi.AddRange(Enumerable.Repeat(new double?(am), AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(er, fh, fi);
                        fj = "ExemptLayersRunningNPRRateArray_" + et;
                        fk = new List<double?>(AsHelper.ToInt(0));fk.AddRange(Enumerable.Repeat(new double?(al), AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(er, fj, fk);
                        fl = "IndexedLayersFaceAmountArray_" + et;
                        fm = new List<double?>(AsHelper.ToInt(0));fm.AddRange(Enumerable.Repeat(new double?(al), AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(er, fl, fm);
                        fn = "IndexedLayersRunningNPRRateArray_" + et;
                        fo = new List<double?>(AsHelper.ToInt(0));fo.AddRange(Enumerable.Repeat(new double?(al), AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(er, fn, fo);
                        fp = "SegmentAmount_" + et;
                        // The segment amount is the computed amount rounded to two decimals. The
                        // unrounded value is kept in the face keys above.
                        fq = AsHelper.ToDouble(AsHelper.Round(ex, 2));
                        AsHelper.CollectionSetValue(er, fp, fq);
                    }
                    // Each coverage option segment listed in the segments collection gets the co
                    // status code. A missing or empty list leaves the loop with nothing to do.
                    fr = new List<string>(AsHelper.ToInt(0));fr.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));fr = (List<string>)AsHelper.ItemAtIndex(er, "CovOptionsSegmentsGUIDArrayKey");
                    fs = fr.Count;
					fz = am;
                    for (; fz < fs; fz += aj)
                    {
                        ft = fz;
                        fu = System.Convert.ToString(AsHelper.ItemAtIndex(fr, ft));
                        fg = "SegmentStatusCode_" + fu;
                        AsHelper.CollectionSetValue(er, fg, co);
                    }
                    // The current fund value is copied to the transfer key. This happens only in
                    // the call that triggers the conversion, because the next block does not run
                    // in that call.
                    fv = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                    AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUTransferKey", fv);
                }
            }
            // This is the exact complement of the first block's condition, so exactly one of the
            // two blocks runs on each call. Once lapsed or converted, the transfer is reset to 0
            // and a zero is appended for the year.
            if ((el == ar) || (em == ar))
            {
                AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUTransferKey", al);
                fw = new List<double?>(AsHelper.ToInt(0));fw.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));fw = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRPUFaceAmountArrayKey");
				fw.Add(new double?(al));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyRPUFaceAmountArrayKey", fw);
            }
            // The output arrays collection is put into a one-entry temporary dictionary and read
            // back out to fill the ref parameter.
            fx = new Dictionary<string, object>();AsHelper.CollectionSetValue(fx, "RenameKey", OutputArraysCollection);
            oOutputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(fx, "RenameKey");
            // The returned dictionary is the same scenario collection that was passed in, now
            // holding any flags and amounts set above.
            return ScenarioDataCollection;
        }
    }
}
