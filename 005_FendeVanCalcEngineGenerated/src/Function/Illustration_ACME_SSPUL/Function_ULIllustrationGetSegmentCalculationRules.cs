/*
 * Maps a segment short name to a fixed set of thirty calculation-rule strings and returns them in
 * a dictionary. Execute first assigns a run of local constants. It then compares the name against
 * 37 string literals in separate if blocks, and the block whose literal matches fills the rule
 * fields; with no match they keep their empty-string start values. Last, it passes each field with
 * its key to the injected helper's CollectionSetValue on a new dictionary and returns that
 * dictionary. The helper, resolved once from the Ninject kernel, is the only state shared across
 * calls, so the kernel must be able to resolve IAsHelper before the first call.
 */
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Static holder for the lookup, so callers invoke Execute directly without creating an
    /// instance. Each call declares its own locals and builds and returns its own dictionary. Apart
    /// from the helper field below, nothing in this class outlives a call or is shared between
    /// calls, and the result never depends on what an earlier call was given.
    /// </summary>
    public static class Function_ULIllustrationGetSegmentCalculationRules
    {
        /// <summary>
        /// Returns the calculation rules of the segment with the given short name.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string ShortName)
        {
            // Every local starts at an empty string, zero or false and gets its real value further
            // down, so these declarations mainly fix the types. The thirty locals whose names end
            // in FromMap, from em to fp, are the ones written to the result, and their empty start
            // value is what a caller gets for a name no block matches. For example, a null or
            // misspelled ShortName fails all 37 comparisons, because == between a string and null
            // yields false rather than throwing. Every key then receives an empty string.
            string an_runningCOICalculationType_001 = string.Empty;
            string ao_runningCOICalculationType_002 = string.Empty;
            string ap_runningGenericShortName_001 = string.Empty;
            string aq_runningGenericShortName_002 = string.Empty;
            string ar_runningGenericShortName_003 = string.Empty;
            string as_runningGenericShortName_004 = string.Empty;
            string at_runningTapeCommonCode1_001 = string.Empty;
            string au_runningTapeCommonCode1_002 = string.Empty;
            string av_runningTapeCommonCode1_003 = string.Empty;
            string aw_runningTapeCommonCode1_004 = string.Empty;
            string ax_runningTapeCommonCode1_005 = string.Empty;
            string ay_runningTapeCommonCode1_006 = string.Empty;
            string bn_runningTapeCommonCode1_007 = string.Empty;
            string bo_runningTapeCommonCode1_008 = string.Empty;
            string bp_runningTapeCommonCode1_009 = string.Empty;
            string bq_runningTapeCommonCode1_010 = string.Empty;
            string br_runningTapeCommonCode1_011 = string.Empty;
            string bs_runningTapeCommonCode1_012 = string.Empty;
            string bt_runningTapeCommonCode1_013 = string.Empty;
            string bu_runningTapeCommonCode1_014 = string.Empty;
            string bv_runningTapeCommonCode1_015 = string.Empty;
            string bw_runningTapeCommonCode1_016 = string.Empty;
            string bx_runningTapeCommonCode1_017 = string.Empty;
            string by_runningTapeCommonCode1_018 = string.Empty;
            string bz_runningTapeCommonCode1_019 = string.Empty;
            string ca_runningTapeCommonCode1_020 = string.Empty;
            string cb_runningTapeCommonCode1_021 = string.Empty;
            string cc_runningTapeCommonCode1_022 = string.Empty;
            string cd_runningTapeCommonCode1_023 = string.Empty;
            string ce_runningTapeCommonCode1_024 = string.Empty;
            string cf_runningTapeCommonCode1_025 = string.Empty;
            string cg_runningTapeCommonCode1_026 = string.Empty;
            string ch_runningTapeCommonCode1_027 = string.Empty;
            string ci_runningTapeCommonCode1_028 = string.Empty;
            string cj_runningTapeCommonCode1_029 = string.Empty;
            string ck_runningTapeCommonCode1_030 = string.Empty;
            string cl_runningTapeCommonCode1_031 = string.Empty;
            string cm_runningTapeCommonCode1_032 = string.Empty;
            string cn_runningTapeCommonCode1_033 = string.Empty;
            string co_runningTapeCommonCode1_034 = string.Empty;
            string cp_runningTapeCommonCode1_035 = string.Empty;
            string cq_runningTapeCommonCode1_036 = string.Empty;
            string cr_runningTapeCommonCode1_037 = string.Empty;
            string cs_runningTapeCommonCode1_038 = string.Empty;
            string ct_runningTapeCommonCode1_039 = string.Empty;
            string cu_runningTapeCommonCode1_040 = string.Empty;
            string cv_runningTapeCommonCode1_041 = string.Empty;
            string cw_runningTapeCommonCode1_042 = string.Empty;
            string cx_runningTapeCommonCode1_043 = string.Empty;
            string cy_runningTapeCommonCode1_044 = string.Empty;
            string cz_runningTapeCommonCode1_045 = string.Empty;
            string da_runningTapeCommonCode1_046 = string.Empty;
            string db_runningTapeCommonCode1_047 = string.Empty;
            string dc_runningTapeCommonCode2_001 = string.Empty;
            string dd_runningTapeCommonCode2_002 = string.Empty;
            string de_runningTapeCommonCode2_003 = string.Empty;
            string df_runningTapeCommonCode2_004 = string.Empty;
            string dg_runningTapeCommonCode2_005 = string.Empty;
            string dh_runningTapeCommonCode2_006 = string.Empty;
            string di_runningTapeCommonCode2_007 = string.Empty;
            string dj_runningTapeCommonCode2_008 = string.Empty;
            string dk_runningTapeCommonCode2_009 = string.Empty;
            string dl_runningTapeCommonCode2_010 = string.Empty;
            string dm_runningTapeCommonCode2_011 = string.Empty;
            string dn_runningTapeCommonCode2_012 = string.Empty;
            string do_runningTapeCommonCode2_013 = string.Empty;
            string dp_runningTapeCommonCode2_014 = string.Empty;
            string az_runningTapeCommonCode2_015 = string.Empty;
            string ba_runningTapeCommonCode2_016 = string.Empty;
            string bb_runningTapeCommonCode2_017 = string.Empty;
            string bc_runningTapeCommonCode2_018 = string.Empty;
            string bd_runningTapeCommonCode2_019 = string.Empty;
            string be_runningTapeCommonCode2_020 = string.Empty;
            string bf_runningTapeCommonCode2_021 = string.Empty;
            string bg_runningTapeCommonCode2_022 = string.Empty;
            string bh_runningTapeCommonCode2_023 = string.Empty;
            string bi_runningTapeCommonCode2_024 = string.Empty;
            string bj_runningTapeCommonCode2_025 = string.Empty;
            string bk_runningTapeCommonCode2_026 = string.Empty;
            string bl_runningTapeCommonCode2_027 = string.Empty;
            string bm_runningTapeCommonCode2_028 = string.Empty;
            string fr_runningTapeCommonCode2_029 = string.Empty;
            string fs_runningTapeCommonCode2_030 = string.Empty;
            string ft_runningTapeCommonCode2_031 = string.Empty;
            string fu_runningTapeCommonCode2_032 = string.Empty;
            string fv_runningTapeCommonCode2_033 = string.Empty;
            int dq_runningApplyFlatExtraCOI_001 = 0;
            int dr_runningApplyPremiumTaxRate_001 = 0;
            int ds_runningApplyRatingFactor_001 = 0;
            double dt_runningCOIDurationDesign_001 = 0;
            int du_runningCOIPercentWeightingType_001 = 0;
            double dv_runningCOIRateMultiplier_001 = 0;
            double dw_runningCOIRenewalLimitAge_001 = 0;
            int dx_runningJuvenileMaximumPaidUpAge_001 = 0;
            int dy_runningJuvenileMaximumPaidUpAge_002 = 0;
            double dz_runningJuvenileMaximumPaidUpAge_003 = 0;
            string ea_runningMatchFaceAmountToAccountValue_001 = string.Empty;
            string eb_runningMatchFaceAmountToAccountValue_002 = string.Empty;
            bool ec_runningMinimumManualPremiumMessage_001 = false;
            bool ed_runningMonthlyPolicyCharge_001 = false;
            string ee_runningProductTier_001 = string.Empty;
            string ef_runningProductTier_002 = string.Empty;
            int eg_runningRatedCOISeparately_001 = 0;
            int eh_runningRatedCOISeparately_002 = 0;
            string ei_runningRateDescriptionPrefix_001 = string.Empty;
            double ej_runningSecondaryMaximumPaidUpAge_001 = 0;
            int ek_runningValuePerUnit_001 = 0;
            // This dictionary is replaced by a fresh instance before any key is set. The
            // dictionary that Execute returns is therefore always the one created just before the
            // name comparisons, never this one.
            Dictionary<string, object> el_defaultValue = new Dictionary<string, object>();
            string em_ApplyFlatExtraCOIFromMap = string.Empty;
            string en_ApplyPremiumTaxRateFromMap = string.Empty;
            string eo_ApplyRatingFactorFromMap = string.Empty;
            string ep_AutomaticRenewalFromMap = string.Empty;
            string eq_BandStructureAppliesFromMap = string.Empty;
            string er_CalculateGCSVFromMap = string.Empty;
            string es_CalculationRuleEffectiveDateFromMap = string.Empty;
            string et_CalculationRuleTerminationDateFromMap = string.Empty;
            string eu_COICalculationTypeFromMap = string.Empty;
            string ev_COIDurationDesignFromMap = string.Empty;
            string ew_COIRenewalLimitAgeFromMap = string.Empty;
            string ex_COIStructureFromMap = string.Empty;
            string ey_GenericShortNameFromMap = string.Empty;
            string ez_JuvenileAttainedAgeLimitFromMap = string.Empty;
            string fa_JuvenileMaximumPaidUpAgeFromMap = string.Empty;
            string fb_JuvenileTobaccoForCOIFromMap = string.Empty;
            string fc_JuvenileTobaccoForETPFromMap = string.Empty;
            string fd_JuvenileTobaccoForNPRFromMap = string.Empty;
            string fe_MaximumPaidUpAgeFromMap = string.Empty;
            string ff_PayableAtAgeFromMap = string.Empty;
            string fg_PayableFromAgeFromMap = string.Empty;
            string fh_RateDescriptionPrefixFromMap = string.Empty;
            string fi_RatingFactorTypeFromMap = string.Empty;
            string fj_RoundRatedCOISeparatelyFromMap = string.Empty;
            string fk_SameBandStructureAsBaseFromMap = string.Empty;
            string fl_SecondaryMaximumPaidUpAgeFromMap = string.Empty;
            string fm_SecondarySegmentSubTypeFromMap = string.Empty;
            string fn_SegmentSubTypeFromMap = string.Empty;
            string fo_ValuePerUnitFromMap = string.Empty;
            string fp_WaiverClientCostLimitFromMap = string.Empty;
            string fq_RandomAccountText = string.Empty;
            // Convert.ToString called on a string returns that same string, so each assignment in
            // this run simply sets the local to the literal shown. The values stay text: "01"
            // keeps its leading zero and is not the same value as "1" under string comparison.
            an_runningCOICalculationType_001 = Convert.ToString("01");
            ao_runningCOICalculationType_002 = Convert.ToString("02");
            // The local ap holds "01". Each of the six YRT and two LEVEL base blocks copies it
            // into all three juvenile tobacco fields, and each of the ten TERM blocks copies it
            // into the ETP and NPR tobacco fields. Changing this one assignment therefore changes
            // those outputs in eighteen blocks at once.
            ap_runningGenericShortName_001 = Convert.ToString("01");
            // The local aq holds "02". The three LIMPAY blocks copy it into all three juvenile
            // tobacco fields, while the ten TERM blocks copy it only into the COI tobacco field.
            // For example, a TERM_T15 name yields JuvenileTobaccoForCOIFromMap "02" and ETP and
            // NPR values of "01", the latter coming from ap.
            aq_runningGenericShortName_002 = Convert.ToString("02");
            ar_runningGenericShortName_003 = Convert.ToString("01");
            as_runningGenericShortName_004 = Convert.ToString("03");
            // Each of these code locals is assigned exactly once, here, and nothing later in the
            // method changes it. Several of them hold the same text; at, bo, br and bw, for
            // instance, all hold "01". Only the variable name distinguishes them.
            at_runningTapeCommonCode1_001 = Convert.ToString("01");
            au_runningTapeCommonCode1_002 = Convert.ToString("12");
            av_runningTapeCommonCode1_003 = Convert.ToString("T10");
            aw_runningTapeCommonCode1_004 = Convert.ToString("T10RPB");
            ax_runningTapeCommonCode1_005 = Convert.ToString("T15");
            ay_runningTapeCommonCode1_006 = Convert.ToString("T20");
            bn_runningTapeCommonCode1_007 = Convert.ToString("T30");
            bo_runningTapeCommonCode1_008 = Convert.ToString("01");
            bp_runningTapeCommonCode1_009 = Convert.ToString("02");
            bq_runningTapeCommonCode1_010 = Convert.ToString("03");
            br_runningTapeCommonCode1_011 = Convert.ToString("01");
            bs_runningTapeCommonCode1_012 = Convert.ToString("03");
            bt_runningTapeCommonCode1_013 = Convert.ToString("02");
            bu_runningTapeCommonCode1_014 = Convert.ToString("04");
            bv_runningTapeCommonCode1_015 = Convert.ToString("37");
            bw_runningTapeCommonCode1_016 = Convert.ToString("01");
            bx_runningTapeCommonCode1_017 = Convert.ToString("35");
            by_runningTapeCommonCode1_018 = Convert.ToString("20");
            bz_runningTapeCommonCode1_019 = Convert.ToString("07");
            ca_runningTapeCommonCode1_020 = Convert.ToString("00");
            cb_runningTapeCommonCode1_021 = Convert.ToString("01");
            cc_runningTapeCommonCode1_022 = Convert.ToString("02");
            cd_runningTapeCommonCode1_023 = Convert.ToString("01");
            ce_runningTapeCommonCode1_024 = Convert.ToString("02");
            cf_runningTapeCommonCode1_025 = Convert.ToString("00");
            cg_runningTapeCommonCode1_026 = Convert.ToString("11");
            ch_runningTapeCommonCode1_027 = Convert.ToString("10");
            ci_runningTapeCommonCode1_028 = Convert.ToString("79");
            cj_runningTapeCommonCode1_029 = Convert.ToString("01");
            ck_runningTapeCommonCode1_030 = Convert.ToString("04");
            cl_runningTapeCommonCode1_031 = Convert.ToString("71");
            cm_runningTapeCommonCode1_032 = Convert.ToString("34");
            cn_runningTapeCommonCode1_033 = Convert.ToString("01");
            co_runningTapeCommonCode1_034 = Convert.ToString("02");
            cp_runningTapeCommonCode1_035 = Convert.ToString("03");
            cq_runningTapeCommonCode1_036 = Convert.ToString("04");
            cr_runningTapeCommonCode1_037 = Convert.ToString("01");
            cs_runningTapeCommonCode1_038 = Convert.ToString("02");
            ct_runningTapeCommonCode1_039 = Convert.ToString("34");
            // The three- and four-digit codes in this stretch are stored as strings like every
            // other code above, not as numbers. Numeric ordering therefore does not apply to them:
            // compared as text, "3401" sorts before "341".
            cu_runningTapeCommonCode1_040 = Convert.ToString("300");
            cv_runningTapeCommonCode1_041 = Convert.ToString("341");
            cw_runningTapeCommonCode1_042 = Convert.ToString("301");
            cx_runningTapeCommonCode1_043 = Convert.ToString("340");
            cy_runningTapeCommonCode1_044 = Convert.ToString("701");
            cz_runningTapeCommonCode1_045 = Convert.ToString("700");
            da_runningTapeCommonCode1_046 = Convert.ToString("3401");
            db_runningTapeCommonCode1_047 = Convert.ToString("3402");
            dc_runningTapeCommonCode2_001 = Convert.ToString("3403");
            dd_runningTapeCommonCode2_002 = Convert.ToString("131");
            de_runningTapeCommonCode2_003 = Convert.ToString("137");
            df_runningTapeCommonCode2_004 = Convert.ToString("520");
            dg_runningTapeCommonCode2_005 = Convert.ToString("530");
            dh_runningTapeCommonCode2_006 = Convert.ToString("700");
            di_runningTapeCommonCode2_007 = Convert.ToString("701");
            dj_runningTapeCommonCode2_008 = Convert.ToString("01");
            dk_runningTapeCommonCode2_009 = Convert.ToString("02");
            dl_runningTapeCommonCode2_010 = Convert.ToString("01");
            dm_runningTapeCommonCode2_011 = Convert.ToString("02");
            dn_runningTapeCommonCode2_012 = Convert.ToString("03");
            do_runningTapeCommonCode2_013 = Convert.ToString("01");
            dp_runningTapeCommonCode2_014 = Convert.ToString("02");
            az_runningTapeCommonCode2_015 = Convert.ToString("01");
            ba_runningTapeCommonCode2_016 = Convert.ToString("02");
            bb_runningTapeCommonCode2_017 = Convert.ToString("03");
            bc_runningTapeCommonCode2_018 = Convert.ToString("04");
            bd_runningTapeCommonCode2_019 = Convert.ToString("05");
            be_runningTapeCommonCode2_020 = Convert.ToString("01");
            bf_runningTapeCommonCode2_021 = Convert.ToString("02");
            bg_runningTapeCommonCode2_022 = Convert.ToString("03");
            bh_runningTapeCommonCode2_023 = Convert.ToString("04");
            bi_runningTapeCommonCode2_024 = Convert.ToString("22");
            bj_runningTapeCommonCode2_025 = Convert.ToString("34");
            bk_runningTapeCommonCode2_026 = Convert.ToString("75");
            bl_runningTapeCommonCode2_027 = Convert.ToString("76");
            bm_runningTapeCommonCode2_028 = Convert.ToString("77");
            fr_runningTapeCommonCode2_029 = Convert.ToString("78");
            fs_runningTapeCommonCode2_030 = Convert.ToString("08");
            ft_runningTapeCommonCode2_031 = Convert.ToString("80");
            fu_runningTapeCommonCode2_032 = Convert.ToString("01");
            fv_runningTapeCommonCode2_033 = Convert.ToString("02");
            // This is the first use of the helper in the method. The static field it reads is
            // initialised no later than this access. If the kernel cannot supply IAsHelper, the
            // failure surfaces as a TypeInitializationException, and the runtime keeps the class
            // unusable for the rest of the process.
            dq_runningApplyFlatExtraCOI_001 = (AsHelper.ToInt(3));
            dr_runningApplyPremiumTaxRate_001 = (AsHelper.ToInt(1));
            ds_runningApplyRatingFactor_001 = (AsHelper.ToInt(2));
            dt_runningCOIDurationDesign_001 = (AsHelper.ToDouble(999999999999));
            du_runningCOIPercentWeightingType_001 = (AsHelper.ToInt(1));
            dv_runningCOIRateMultiplier_001 = (AsHelper.ToDouble(1));
            dw_runningCOIRenewalLimitAge_001 = (AsHelper.ToDouble(0));
            dx_runningJuvenileMaximumPaidUpAge_001 = (AsHelper.ToInt(0));
            dy_runningJuvenileMaximumPaidUpAge_002 = (AsHelper.ToInt(-1));
            dz_runningJuvenileMaximumPaidUpAge_003 = (AsHelper.ToDouble(-1d));
            // The two strings differ only by the UN prefix and are both upper case. Any code that
            // later compares them with ordinary string equality distinguishes them by exact case.
            ea_runningMatchFaceAmountToAccountValue_001 = Convert.ToString("CHECKED");
            eb_runningMatchFaceAmountToAccountValue_002 = Convert.ToString("UNCHECKED");
            // ToBool receives a bool literal here and another on the next line. The two locals
            // therefore take whatever the helper returns for true and for false.
            ec_runningMinimumManualPremiumMessage_001 = AsHelper.ToBool(true);
            ed_runningMonthlyPolicyCharge_001 = AsHelper.ToBool(false);
            ee_runningProductTier_001 = Convert.ToString("01");
            ef_runningProductTier_002 = Convert.ToString("00");
            eg_runningRatedCOISeparately_001 = (AsHelper.ToInt(1));
            eh_runningRatedCOISeparately_002 = (AsHelper.ToInt(0));
            // The local ei holds "NA". Every one of the fourteen ADB, BVP, CTB, GIB, TDB and OWB
            // blocks copies it into all three juvenile tobacco fields. For example, the SUL_GIB
            // name returns "NA" for the COI, ETP and NPR tobacco keys alike.
            ei_runningRateDescriptionPrefix_001 = Convert.ToString("NA");
            ej_runningSecondaryMaximumPaidUpAge_001 = (AsHelper.ToDouble(3.141592));
            ek_runningValuePerUnit_001 = (AsHelper.ToInt(2));
            // A new, empty dictionary is created on every call. Callers each receive a separate
            // instance and may change it without affecting the result of any other call.
            el_defaultValue = new Dictionary<string, object>();
            // The 37 name tests are independent if statements, not an else-if chain, so every test
            // runs on every call. No two literals are equal, so at most one block fires. If two
            // blocks ever tested the same literal, the later one would overwrite the fields set by
            // the earlier. String == is ordinal and case-sensitive, so a lower-case or
            // space-padded name matches nothing.
            if (ShortName == "SLF_SSPUL_BASE_YRT100")
            {		
				// The flat-extra flag is "01" in all eleven base blocks and all ten TERM blocks,
				// and "00" in all fourteen ADB, BVP, CTB, GIB, TDB and OWB blocks.
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				// The premium tax flag is "00" in every base block and in the TDB and OWB blocks.
				// It is "01" in the TERM, ADB, BVP, CTB and GIB blocks.
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				// The automatic-renewal flag is "01" only in the ten TERM blocks. Every other
				// block sets "00".
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				// The band-structure flag is "01" in every base and TERM block and "00" in every
				// rider-style block from ADB through OWB.
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				// The GCSV field takes three distinct values across the blocks. It is "00" in the
				// YRT and LEVEL blocks, "01" in the three LIMPAY blocks, and the text "NA" in
				// every TERM and rider-style block. A consumer parsing it as a number must expect
				// the non-numeric "NA".
				er_CalculateGCSVFromMap = Convert.ToString("00");
				// All 37 blocks set the identical effective-date string. The termination-date
				// field is the empty string in every block, so this key never distinguishes a
				// matched name from an unmatched one. Other keys, such as GenericShortNameFromMap,
				// do.
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				// The COI calculation type is "02" in exactly the six YRT blocks and "01" in all
				// others. Those six YRT blocks are also the only ones that set
				// COIDurationDesignFromMap to "0". Elsewhere that field holds a term length such
				// as "10" or "100".
				eu_COICalculationTypeFromMap = Convert.ToString("02");
				ev_COIDurationDesignFromMap = Convert.ToString("0");
				// The COI renewal limit age is "0" in every block except the ten TERM blocks,
				// which set "85".
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				// The COI structure string is written as its own literal in each block rather than
				// read from a shared local. Changing a structure therefore means editing each
				// block that uses it: YRT100 appears in three blocks, LVL in twelve.
				ex_COIStructureFromMap = Convert.ToString("YRT100");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_BASE");
				// The juvenile attained age limit is "19" in the YRT, LEVEL and TERM blocks, "101"
				// in the three LIMPAY blocks, and "0" in every rider-style block.
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				// The juvenile maximum paid-up age is "100" in every block except the six OWB
				// blocks, which set "25".
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ap_runningGenericShortName_001;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				// The maximum paid-up age varies by block family. It is "100" for the base and BVP
				// blocks, "85" for TERM, "70" for ADB, CTB, OWB_D and OWB_DD, "60" for TDB and
				// OWB_DI, and "55" for GIB.
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				// The payable-at and payable-from ages are "0" in every block except the two TDB
				// blocks, which set both to "18".
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				// Rate description prefixes differ between blocks that otherwise match. Here and
				// in the next block the prefix equals the generic short name. The YRT70 and YRT85
				// blocks append _YRT, and the LEVEL and LIMPAY blocks use a prefix ending in _LVL.
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_SSPUL_BASE");
				// The rating factor type is "02" in all base blocks and "01" in the TERM, ADB and
				// TDB blocks. It is "00" in the BVP, CTB, GIB and OWB blocks.
				fi_RatingFactorTypeFromMap = Convert.ToString("02");
				// Rounding of rated COI separately is "01" in every base and TERM block and "00"
				// in every rider-style block. Same band structure as base is "01" only in the base
				// blocks, so TERM blocks set it to "00".
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("01");
				// The secondary paid-up age and secondary subtype stay "0" and "NA" everywhere
				// except the two OWB_DD blocks. The segment subtype is "NA" except in the six OWB
				// blocks.
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				// The value per unit is "1000" here and in every other block except the TDB and
				// OWB ones, which set "100". The waiver client cost limit is "0" except in those
				// same eight blocks, which set "50000".
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // This block sets all thirty fields to the same values as the block above, field for
            // field. Each block holds its own copy of the literals, so editing one block changes
            // only the name it tests.
            if (ShortName == "SLF_SUL_BASE_YRT100")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("00");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("02");
				ev_COIDurationDesignFromMap = Convert.ToString("0");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("YRT100");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_BASE");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ap_runningGenericShortName_001;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_SSPUL_BASE");
				fi_RatingFactorTypeFromMap = Convert.ToString("02");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("01");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // This SULP YRT100 block matches the two above except in two fields: it sets the
            // generic short name to the SUL_BASE value and uses its own SULP_BASE rate description
            // prefix.
            if (ShortName == "SLF_SULP_BASE_YRT100")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("00");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("02");
				ev_COIDurationDesignFromMap = Convert.ToString("0");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("YRT100");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_BASE");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ap_runningGenericShortName_001;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_SULP_BASE");
				fi_RatingFactorTypeFromMap = Convert.ToString("02");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("01");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The YRT70 block differs from the SUL YRT100 values only in its COI structure,
            // "YRT70", and in a rate description prefix ending in _YRT. It keeps COI calculation
            // type "02" and duration design "0".
            if (ShortName == "SLF_SUL_BASE_YRT70")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("00");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("02");
				ev_COIDurationDesignFromMap = Convert.ToString("0");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("YRT70");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_BASE");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ap_runningGenericShortName_001;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_SUL_BASE_YRT");
				fi_RatingFactorTypeFromMap = Convert.ToString("02");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("01");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The YRT85 block mirrors the YRT70 block above field for field, except that the COI
            // structure reads "YRT85". Both share the prefix ending in _YRT.
            if (ShortName == "SLF_SUL_BASE_YRT85")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("00");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("02");
				ev_COIDurationDesignFromMap = Convert.ToString("0");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("YRT85");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_BASE");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ap_runningGenericShortName_001;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_SUL_BASE_YRT");
				fi_RatingFactorTypeFromMap = Convert.ToString("02");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("01");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The SULP YRT85 block differs from the SUL YRT85 block only in its rate description
            // prefix, which starts with the SULP form. The generic short name stays the SUL_BASE
            // value.
            if (ShortName == "SLF_SULP_BASE_YRT85")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("00");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("02");
				ev_COIDurationDesignFromMap = Convert.ToString("0");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("YRT85");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_BASE");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ap_runningGenericShortName_001;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_SULP_BASE_YRT");
				fi_RatingFactorTypeFromMap = Convert.ToString("02");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("01");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The LEVEL block is the first to use COI calculation type "01". It sets duration
            // design "100" and structure "LVL", and its remaining flags match the YRT blocks:
            // juvenile limit "19", value per unit "1000", tobacco codes from ap.
            if (ShortName == "SLF_SUL_BASE_LEVEL")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("00");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_BASE");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ap_runningGenericShortName_001;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_SUL_BASE_LVL");
				fi_RatingFactorTypeFromMap = Convert.ToString("02");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("01");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The SULP LEVEL block matches the SUL LEVEL block above except for a rate description
            // prefix in the SULP form. Both share the LVL structure and duration design "100".
            if (ShortName == "SLF_SULP_BASE_LEVEL")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("00");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_BASE");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ap_runningGenericShortName_001;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_SULP_BASE_LVL");
				fi_RatingFactorTypeFromMap = Convert.ToString("02");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("01");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The LIMPAY blocks differ from LEVEL in four ways. GCSV becomes "01", the duration
            // design equals the number in the name ("10" here), and the juvenile attained age
            // limit rises to "101". Juvenile tobacco codes switch from ap's "01" to aq's "02".
            // They reuse the LEVEL rate description prefix ending in _LVL.
            if (ShortName == "SLF_SUL_BASE_LIMPAY10")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("01");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("10");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LP10");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_BASE");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("101");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = aq_runningGenericShortName_002;
				fd_JuvenileTobaccoForNPRFromMap = aq_runningGenericShortName_002;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_SUL_BASE_LVL");
				fi_RatingFactorTypeFromMap = Convert.ToString("02");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("01");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The LIMPAY15 block has duration design "15" and structure "LP15". Every other field
            // equals the LIMPAY10 block.
            if (ShortName == "SLF_SUL_BASE_LIMPAY15")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("01");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("15");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LP15");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_BASE");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("101");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = aq_runningGenericShortName_002;
				fd_JuvenileTobaccoForNPRFromMap = aq_runningGenericShortName_002;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_SUL_BASE_LVL");
				fi_RatingFactorTypeFromMap = Convert.ToString("02");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("01");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The LIMPAY20 block has duration design "20" and structure "LP20". Every other field
            // equals the LIMPAY10 block, and it is the last of the eleven base blocks.
            if (ShortName == "SLF_SUL_BASE_LIMPAY20")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("01");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("20");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LP20");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_BASE");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("101");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = aq_runningGenericShortName_002;
				fd_JuvenileTobaccoForNPRFromMap = aq_runningGenericShortName_002;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_SUL_BASE_LVL");
				fi_RatingFactorTypeFromMap = Convert.ToString("02");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("01");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The TERM blocks start here; each pair tests an SSPUL name and then the matching SUL
            // name. Compared with base blocks, they turn on premium tax and automatic renewal, set
            // GCSV to "NA", and set renewal limit age and maximum paid-up age to "85". They also
            // split the tobacco codes, clear same-band-as-base, and use rating factor type "01"
            // and a shared TERM rate description prefix.
            if (ShortName == "SLF_SSPUL_TERM_T10")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("01");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("10");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("85");
				ex_COIStructureFromMap = Convert.ToString("T10");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_TERM");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				// Only the COI tobacco field takes aq ("02"); the ETP and NPR fields take ap
				// ("01"). This split occurs in all ten TERM blocks and in no other block.
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("85");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_TERM");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The SUL_TERM_T10 block repeats the SSPUL_TERM_T10 values, including duration design
            // "10" and structure "T10", and differs in its generic short name.
            if (ShortName == "SLF_SUL_TERM_T10")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("01");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("10");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("85");
				ex_COIStructureFromMap = Convert.ToString("T10");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_TERM");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("85");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_TERM");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The T10RPB block uses the same duration design, "10", as plain T10. Only the COI
            // structure string "T10RPB" tells the two apart in the result.
            if (ShortName == "SLF_SSPUL_TERM_T10RPB")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("01");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("10");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("85");
				ex_COIStructureFromMap = Convert.ToString("T10RPB");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_TERM");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("85");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_TERM");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // This SUL T10RPB block sets all thirty fields to exactly the values of the SSPUL
            // T10RPB block above.
            if (ShortName == "SLF_SUL_TERM_T10RPB")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("01");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("10");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("85");
				ex_COIStructureFromMap = Convert.ToString("T10RPB");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_TERM");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("85");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_TERM");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The T15 pair sets duration design "15" and structure "T15". The remaining TERM
            // fields are the same as for T10, including renewal limit age "85".
            if (ShortName == "SLF_SSPUL_TERM_T15")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("01");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("15");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("85");
				ex_COIStructureFromMap = Convert.ToString("T15");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_TERM");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("85");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_TERM");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The SUL_TERM_T15 block differs from the block above only in its generic short name.
            if (ShortName == "SLF_SUL_TERM_T15")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("01");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("15");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("85");
				ex_COIStructureFromMap = Convert.ToString("T15");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_TERM");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("85");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_TERM");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The T20 pair sets duration design "20" and structure "T20". The other TERM fields
            // are unchanged from T10.
            if (ShortName == "SLF_SSPUL_TERM_T20")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("01");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("20");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("85");
				ex_COIStructureFromMap = Convert.ToString("T20");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_TERM");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("85");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_TERM");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The SUL_TERM_T20 block differs from the block above only in its generic short name.
            if (ShortName == "SLF_SUL_TERM_T20")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("01");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("20");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("85");
				ex_COIStructureFromMap = Convert.ToString("T20");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_TERM");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("85");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_TERM");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The T30 pair sets duration design "30" and structure "T30". Their other fields match
            // the other TERM blocks.
            if (ShortName == "SLF_SSPUL_TERM_T30")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("01");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("30");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("85");
				ex_COIStructureFromMap = Convert.ToString("T30");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_TERM");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("85");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_TERM");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // This SUL T30 block sets all thirty fields to exactly the values of the SSPUL T30
            // block above.
            if (ShortName == "SLF_SUL_TERM_T30")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("01");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("01");
				eq_BandStructureAppliesFromMap = Convert.ToString("01");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("30");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("85");
				ex_COIStructureFromMap = Convert.ToString("T30");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_TERM");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = aq_runningGenericShortName_002;
				fc_JuvenileTobaccoForETPFromMap = ap_runningGenericShortName_001;
				fd_JuvenileTobaccoForNPRFromMap = ap_runningGenericShortName_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("85");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_TERM");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("01");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The ADB pair opens the rider-style blocks. These clear flat extra, band structure
            // and rounding, set structure "LVL" with duration design "100", and set juvenile
            // attained age limit "0" and juvenile tobacco "NA" from ei. ADB keeps premium tax and
            // the rating factor on, with rating factor type "01", and caps the maximum paid-up age
            // at "70".
            if (ShortName == "SLF_SSPUL_ADB")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_ADB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("70");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_ADB");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The SUL ADB block sets the same thirty rule values as the SSPUL ADB block, apart
            // from its generic short name.
            if (ShortName == "SLF_SUL_ADB")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_ADB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fq_RandomAccountText = "";
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("70");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_ADB");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The BVP pair differs from ADB by turning off the rating factor flag, setting rating
            // factor type "00", and raising the maximum paid-up age to "100".
            if (ShortName == "SLF_SSPUL_BVP")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("00");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_BVP");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_BVP");
				fi_RatingFactorTypeFromMap = Convert.ToString("00");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The SUL BVP block carries the same rule values as the SSPUL BVP block, apart from
            // its generic short name.
            if (ShortName == "SLF_SUL_BVP")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("00");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_BVP");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("100");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_BVP");
				fi_RatingFactorTypeFromMap = Convert.ToString("00");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The CTB pair matches the BVP settings except that the maximum paid-up age returns to
            // "70".
            if (ShortName == "SLF_SSPUL_CTB")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("00");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_CTB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("70");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_CTB");
				fi_RatingFactorTypeFromMap = Convert.ToString("00");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The SUL CTB block carries the same rule values as the SSPUL CTB block, apart from
            // its generic short name.
            if (ShortName == "SLF_SUL_CTB")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("00");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_CTB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("70");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_CTB");
				fi_RatingFactorTypeFromMap = Convert.ToString("00");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The GIB pair matches the CTB settings except for a maximum paid-up age of "55", the
            // lowest of any block.
            if (ShortName == "SLF_SSPUL_GIB")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("00");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_GIB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("55");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_GIB");
				fi_RatingFactorTypeFromMap = Convert.ToString("00");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The SUL GIB block carries the same rule values as the SSPUL GIB block, apart from
            // its generic short name.
            if (ShortName == "SLF_SUL_GIB")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("01");
				eo_ApplyRatingFactorFromMap = Convert.ToString("00");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_GIB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("55");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_GIB");
				fi_RatingFactorTypeFromMap = Convert.ToString("00");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("1000");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("0");
            }
            // The TDB pair turns premium tax off and the rating factor on, with rating factor type
            // "01". It sets maximum paid-up age "60" and is the only family with nonzero payable
            // ages. It is also the first family with value per unit "100" and waiver client cost
            // limit "50000".
            if (ShortName == "SLF_SSPUL_TDB")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_TDB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("60");
				// Both payable ages are "18" here. Every other block leaves them at "0", so a
				// nonzero value in the result identifies a TDB name.
				ff_PayableAtAgeFromMap = Convert.ToString("18");
				fg_PayableFromAgeFromMap = Convert.ToString("18");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_TDB");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("100");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("50000");
            }
            // The SUL TDB block carries the same rule values as the SSPUL TDB block, apart from
            // its generic short name.
            if (ShortName == "SLF_SUL_TDB")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("01");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_TDB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("100");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("60");
				ff_PayableAtAgeFromMap = Convert.ToString("18");
				fg_PayableFromAgeFromMap = Convert.ToString("18");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_TDB");
				fi_RatingFactorTypeFromMap = Convert.ToString("01");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("NA");
				fo_ValuePerUnitFromMap = Convert.ToString("100");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("50000");
            }
            // The OWB blocks turn off every apply flag: flat extra, premium tax, rating factor and
            // band structure. They are the only blocks with juvenile maximum paid-up age "25". The
            // D, DI and DD suffixes are told apart by segment subtype ("02", "01", "03") and by
            // maximum paid-up age. OWB_D sets "70".
            if (ShortName == "SLF_SSPUL_OWB_D")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("00");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_OWB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("25");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("70");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_OWB");
				fi_RatingFactorTypeFromMap = Convert.ToString("00");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("02");
				fo_ValuePerUnitFromMap = Convert.ToString("100");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("50000");
            }
            // The SUL OWB_D block carries the same rule values as the SSPUL OWB_D block, apart
            // from its generic short name.
            if (ShortName == "SLF_SUL_OWB_D")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("00");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_OWB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("25");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("70");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_OWB");
				fi_RatingFactorTypeFromMap = Convert.ToString("00");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("02");
				fo_ValuePerUnitFromMap = Convert.ToString("100");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("50000");
            }
            // The OWB_DI pair sets segment subtype "01" and lowers the maximum paid-up age to
            // "60". Its other fields equal the OWB_D blocks.
            if (ShortName == "SLF_SSPUL_OWB_DI")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("00");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_OWB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("25");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("60");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_OWB");
				fi_RatingFactorTypeFromMap = Convert.ToString("00");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("01");
				fo_ValuePerUnitFromMap = Convert.ToString("100");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("50000");
            }
            // The SUL OWB_DI block carries the same rule values as the SSPUL OWB_DI block, apart
            // from its generic short name.
            if (ShortName == "SLF_SUL_OWB_DI")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("00");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SUL_OWB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("25");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("60");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_OWB");
				fi_RatingFactorTypeFromMap = Convert.ToString("00");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("0");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("NA");
				fn_SegmentSubTypeFromMap = Convert.ToString("01");
				fo_ValuePerUnitFromMap = Convert.ToString("100");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("50000");
            }
            // The OWB_DD pair keeps maximum paid-up age "70" and sets segment subtype "03". It is
            // the only family with a secondary segment: secondary maximum paid-up age "60" and
            // secondary subtype "01".
            if (ShortName == "SLF_SSPUL_OWB_DD")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("00");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_OWB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("25");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("70");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_OWB");
				fi_RatingFactorTypeFromMap = Convert.ToString("00");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				// The secondary paid-up age is "60" here and in the next block. All 35 other
				// blocks set "0" and leave the secondary subtype as "NA".
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("60");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("01");
				fn_SegmentSubTypeFromMap = Convert.ToString("03");
				fo_ValuePerUnitFromMap = Convert.ToString("100");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("50000");
            }
            // This SUL OWB_DD block sets all thirty fields to exactly the values of the SSPUL
            // OWB_DD block above.
            if (ShortName == "SLF_SUL_OWB_DD")
            {		
				em_ApplyFlatExtraCOIFromMap = Convert.ToString("00");
				en_ApplyPremiumTaxRateFromMap = Convert.ToString("00");
				eo_ApplyRatingFactorFromMap = Convert.ToString("00");
				ep_AutomaticRenewalFromMap = Convert.ToString("00");
				eq_BandStructureAppliesFromMap = Convert.ToString("00");
				er_CalculateGCSVFromMap = Convert.ToString("NA");
				es_CalculationRuleEffectiveDateFromMap = Convert.ToString("2000-01-01");
				et_CalculationRuleTerminationDateFromMap = Convert.ToString("");
				eu_COICalculationTypeFromMap = Convert.ToString("01");
				ev_COIDurationDesignFromMap = Convert.ToString("100");
				ew_COIRenewalLimitAgeFromMap = Convert.ToString("0");
				ex_COIStructureFromMap = Convert.ToString("LVL");
				ey_GenericShortNameFromMap = Convert.ToString("SLF_SSPUL_OWB");
				ez_JuvenileAttainedAgeLimitFromMap = Convert.ToString("0");
				fa_JuvenileMaximumPaidUpAgeFromMap = Convert.ToString("25");
				fb_JuvenileTobaccoForCOIFromMap = ei_runningRateDescriptionPrefix_001;
				fc_JuvenileTobaccoForETPFromMap = ei_runningRateDescriptionPrefix_001;
				fd_JuvenileTobaccoForNPRFromMap = ei_runningRateDescriptionPrefix_001;
				fe_MaximumPaidUpAgeFromMap = Convert.ToString("70");
				ff_PayableAtAgeFromMap = Convert.ToString("0");
				fg_PayableFromAgeFromMap = Convert.ToString("0");
				fh_RateDescriptionPrefixFromMap = Convert.ToString("SLF_UL_OWB");
				fi_RatingFactorTypeFromMap = Convert.ToString("00");
				fj_RoundRatedCOISeparatelyFromMap = Convert.ToString("00");
				fk_SameBandStructureAsBaseFromMap = Convert.ToString("00");
				fl_SecondaryMaximumPaidUpAgeFromMap = Convert.ToString("60");
				fm_SecondarySegmentSubTypeFromMap = Convert.ToString("01");
				fn_SegmentSubTypeFromMap = Convert.ToString("03");
				fo_ValuePerUnitFromMap = Convert.ToString("100");
				fp_WaiverClientCostLimitFromMap = Convert.ToString("50000");
            }
            // All thirty keys are written on every call, whether or not a block matched, so a
            // caller can expect each key to be handed to the dictionary. The key strings are
            // literals that callers must spell exactly. Renaming one here without changing its
            // readers would leave them looking up a key this method no longer sets.
            AsHelper.CollectionSetValue(el_defaultValue, "ApplyFlatExtraCOIFromMap", em_ApplyFlatExtraCOIFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "ApplyPremiumTaxRateFromMap", en_ApplyPremiumTaxRateFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "ApplyRatingFactorFromMap", eo_ApplyRatingFactorFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "AutomaticRenewalFromMap", ep_AutomaticRenewalFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "BandStructureAppliesFromMap", eq_BandStructureAppliesFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "CalculateGCSVFromMap", er_CalculateGCSVFromMap);
            // Both date fields go in as text rather than as DateTime. Every block sets the
            // termination date to the empty string, so a reader that parses it as a date must
            // expect that value on every call.
            AsHelper.CollectionSetValue(el_defaultValue, "CalculationRuleEffectiveDateFromMap", es_CalculationRuleEffectiveDateFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "CalculationRuleTerminationDateFromMap", et_CalculationRuleTerminationDateFromMap);
            // The COI fields are passed as the strings set above. For a TERM_T20 name these are
            // type "01", duration design "20", renewal limit age "85" and structure "T20". The six
            // YRT names give "02", "0", "0" and their YRT structure.
            AsHelper.CollectionSetValue(el_defaultValue, "COICalculationTypeFromMap", eu_COICalculationTypeFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "COIDurationDesignFromMap", ev_COIDurationDesignFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "COIRenewalLimitAgeFromMap", ew_COIRenewalLimitAgeFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "COIStructureFromMap", ex_COIStructureFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "GenericShortNameFromMap", ey_GenericShortNameFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "JuvenileAttainedAgeLimitFromMap", ez_JuvenileAttainedAgeLimitFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "JuvenileMaximumPaidUpAgeFromMap", fa_JuvenileMaximumPaidUpAgeFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "JuvenileTobaccoForCOIFromMap", fb_JuvenileTobaccoForCOIFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "JuvenileTobaccoForETPFromMap", fc_JuvenileTobaccoForETPFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "JuvenileTobaccoForNPRFromMap", fd_JuvenileTobaccoForNPRFromMap);
            // The age fields are stored as numeric text, such as "85" or "100", not as numbers.
            // For an unmatched name they are empty strings, which int.Parse would reject, so a
            // caller parsing them needs to handle that case.
            AsHelper.CollectionSetValue(el_defaultValue, "MaximumPaidUpAgeFromMap", fe_MaximumPaidUpAgeFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "PayableAtAgeFromMap", ff_PayableAtAgeFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "PayableFromAgeFromMap", fg_PayableFromAgeFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "RateDescriptionPrefixFromMap", fh_RateDescriptionPrefixFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "RatingFactorTypeFromMap", fi_RatingFactorTypeFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "RoundRatedCOISeparatelyFromMap", fj_RoundRatedCOISeparatelyFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "SameBandStructureAsBaseFromMap", fk_SameBandStructureAsBaseFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "SecondaryMaximumPaidUpAgeFromMap", fl_SecondaryMaximumPaidUpAgeFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "SecondarySegmentSubTypeFromMap", fm_SecondarySegmentSubTypeFromMap);
            // The segment subtype and its secondary form are text codes, "NA" for most names. The
            // OWB names give "01", "02" or "03", with "01" as the secondary subtype only for
            // OWB_DD.
            AsHelper.CollectionSetValue(el_defaultValue, "SegmentSubTypeFromMap", fn_SegmentSubTypeFromMap);
            // The value per unit and the waiver client cost limit move together. They are "1000"
            // and "0" for every base, TERM, ADB, BVP, CTB and GIB name, and "100" and "50000" for
            // every TDB and OWB name.
            AsHelper.CollectionSetValue(el_defaultValue, "ValuePerUnitFromMap", fo_ValuePerUnitFromMap);
            AsHelper.CollectionSetValue(el_defaultValue, "WaiverClientCostLimitFromMap", fp_WaiverClientCostLimitFromMap);
            // The caller receives the dictionary built in this call. Nothing in this class keeps a
            // reference to it after the return.
            return el_defaultValue;
        }
        /// <summary>
        /// The helper is resolved from the Ninject kernel during static initialisation of this
        /// class and then reused by every call to Execute. Because the field is readonly, it cannot
        /// be swapped after that. Tests or callers that need a different IAsHelper must therefore
        /// arrange the kernel binding before this class is first touched.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    }
}
