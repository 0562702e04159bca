/*
 * Builds the band bounds for a product as a string-keyed map. It fills twelve locals with a
 * default six-band table, then replaces all twelve with a wider table when the product code is
 * "08" or "80". Each bound is stored as a string under a key of the form
 * BandMinimumAmount_NN_FromMap or BandMaximumAmount_NN_FromMap. The band-lookup function reads
 * these exact keys and converts them to doubles, so key names and band numbering must stay in step
 * with it. A fresh map is built and returned on every call.
 */
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationGetBandsRules
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,string SegmentProductCode)
        {
            // These are product-code constants. Several codes share the same text, such as "01",
            // so an equality test on the code alone cannot tell those products apart.
            string CWA001_PROD_CODE_OPR_FWP=string.Empty;
            string CWA001_PROD_CODE_SGR_FWP=string.Empty;
            string CWA001_PROD_CODE_SGR_FTB=string.Empty;
            string CWA001_PROD_CODE_EFE_FTR=string.Empty;
            string CWA001_PROD_CODE_CPR_FTH=string.Empty;
            string CWA001_PROD_CODE_SIM_FWP=string.Empty;
            string CWA001_PROD_CODE_TRM_FRP=string.Empty;
            string CWA001_PROD_CODE_CTN_FCP=string.Empty;
            string CWA001_PROD_CODE_T10_FTT=string.Empty;
            string CWA001_PROD_CODE_T10_RPB=string.Empty;
            string CWA001_PROD_CODE_T15_FTF=string.Empty;
            string CWA001_PROD_CODE_T20_FTY=string.Empty;
            string CWA001_PROD_CODE_T30_FTY=string.Empty;
            string CWA001_PROD_CODE_WTR_FTW=string.Empty;
            string CWA001_PROD_CODE_VDT_FWP=string.Empty;
            string CWA001_PROD_CODE_VDT_FWC=string.Empty;
            string CWA001_PROD_CODE_HVD_CTK=string.Empty;
            string CWA001_PROD_CODE_HVD_WHB=string.Empty;
            string CWA001_BURIAL_RULES_EFF=string.Empty;
            string CWA001_BURIAL_RULES_ALT=string.Empty;
            string CWA001_BURIAL_RULES_DEFAULT=string.Empty;
            // Integer rule constants are filled from literals through AsHelper.ToInt below. None
            // of them takes part in the band choice made here.
            int CWA001_CHANNEL_RULES_BURIAL=0;
            int CWA001_CHANNEL_RULES_NON_CASH_VALUE=0;
            int CWA001_CHANNEL_RULES_TRM_TLE=0;
            int CWA001_CHANNEL_RULES_BASIC_TERM=0;
            int CWA001_CHANNEL_RULES_DEC_TERM=0;
            int CWA001_CHANNEL_RULES_CPTL_TERM=0;
            int CWA001_CHANNEL_RULES_EXECSRSIMP_TERM=0;
            int CWA001_CHANNEL_RULES_JOINT_FIRSTTOWPY_TERM=0;
            int CWA001_CHANNEL_RULES_JOINT_TERM=0;
            int CWA001_CHANNEL_RULES_HVD_TERM=0;
            int CWA001_CHANNEL_RULES_ADB_TERM=0;
            int CWA001_CHANNEL_RULES_CCPFP_TERM=0;
            int CWA001_CHANNEL_RULES_SPPR_TERM=0;
            int CWA001_MAX_FACE_VALUE_LIMIT_PAY_10_YR=0;
            int CWA001_MAX_FACE_VALUE_LIMIT_PAY_15_YR=0;
            int CWA001_MAX_FACE_VALUE_LIMIT_PAY_20_YR=0;
            double CWA001_EXCHANGE_TRANSFER_PREMIUM_MULTIPLIER=0.0;
            int CWA001_ACCIDENT_RULES_MIN_EFF_ISSUE_AGE=0;
            double CWA001_ACCIDENT_RULES_FACTOR_PREMIUM=0.0;
            string CBR001_PRODUCT_CODE_SCA=string.Empty;
            string CBR001_PRODUCT_CODE_TRP=string.Empty;
            string CBR001_PRODUCT_CODE_FSH=string.Empty;
            string CBR001_PRODUCT_CODE_CLB=string.Empty;
            string CBR001_PRODUCT_CODE_ANCHOR=string.Empty;
            string CBR001_ANCHOR=string.Empty;
            double CBR001_ANCHOR_FACTOR=0.0;
            string CBR001_BASE_PRODUCT_LIMPAY_10=string.Empty;
            string CBR001_BASE_PRODUCT_LIMPAY_15=string.Empty;
            string CBR001_BASE_PRODUCT_LIMPAY_20=string.Empty;
            string CBR001_BASE_PRODUCT_YRT_100=string.Empty;
            string RAA001_SEX_CODE_FEMALE=string.Empty;
            string RAA001_SEX_CODE_MALE=string.Empty;
            string RAA001_SEX_CODE_UNKNOWN=string.Empty;
            string RAA001_SMOKE_CODE_SMOKER=string.Empty;
            string RAA001_SMOKE_CODE_NON_SMOKER=string.Empty;
            string RAA001_RULE_CODE=string.Empty;
            string AFA001_FLEX_VALUE_GENDER_M=string.Empty;
            string AFA001_FLEX_VALUE_GENDER_F=string.Empty;
            string AFA001_FLEX_VALUE_GENDER_U=string.Empty;
            string AFA001_FLEX_VALUE_SMOKER=string.Empty;
            string AFA001_FLEX_VALUE_NON_SMOKER=string.Empty;
            string AFA001_FLEX_VALUE_UNKNOWN=string.Empty;
            string AFA001_CPA_VALUE_SMOKER=string.Empty;
            string AFA001_CPA_VALUE_NON_SMOKER=string.Empty;
            string AFA001_ASSUMPTION_SET_PRODUCT_DEFAULT=string.Empty;
            string AFA001_CHILD_RIDER_STAT=string.Empty;
            string AFA001_CHILD_RIDER_RULES=string.Empty;
            string AFA001_CH_RDR_CHD_AUTH_APTD_ANCH=string.Empty;
            string AFA001_CH_RDR_CHD_WVD_BIRTH_RDR=string.Empty;
            string AFA001_CH_RDR_CHD_MAT_INCMPTNT=string.Empty;
            string CWA001_PROD_CODE_FSHEALTH=string.Empty;
            string CIA001_CLIENT_INTERVAL_SYMM=string.Empty;
            string CWA001_PROD_CODE_CLIENT_COV=string.Empty;
            string CWA001_PROD_CODE_GIB=string.Empty;
            string CIA001_TARGET_ISSUE_AGE_NON_SMOKER=string.Empty;
            string CIA001_CLIENT_AGE_1=string.Empty;
            string CWA001_PROD_CODE_TRM_RDR=string.Empty;
            string CWA001_PROD_CODE_ADB=string.Empty;
            string CIA001_ASSUMPTION_SET_DEFAULT=string.Empty;
            // This is the result map. It is created again just before filling, so each caller gets
            // its own instance.
            Dictionary<string, object> BandsLIMRRV=new Dictionary<string, object>();
            string BandMinimumAmount_01=string.Empty;
            string BandMaximumAmount_01=string.Empty;
            string BandMinimumAmount_02=string.Empty;
            string BandMaximumAmount_02=string.Empty;
            string BandMinimumAmount_03=string.Empty;
            string BandMaximumAmount_03=string.Empty;
            string BandMinimumAmount_04=string.Empty;
            string BandMaximumAmount_04=string.Empty;
            string BandMinimumAmount_05=string.Empty;
            string BandMaximumAmount_05=string.Empty;
            string BandMinimumAmount_06=string.Empty;
            string BandMaximumAmount_06=string.Empty;
            // Constant values are assigned here rather than at declaration. Convert.ToString on a
            // string literal yields that same text.
            CWA001_PROD_CODE_OPR_FWP = Convert.ToString("01");
            CWA001_PROD_CODE_SGR_FWP = Convert.ToString("02");
            CWA001_PROD_CODE_SGR_FTB = Convert.ToString("01");
            CWA001_PROD_CODE_EFE_FTR = Convert.ToString("03");
            CWA001_PROD_CODE_CPR_FTH = Convert.ToString("01");
            CWA001_PROD_CODE_SIM_FWP = Convert.ToString("12");
            CWA001_PROD_CODE_TRM_FRP = Convert.ToString("99");
            CWA001_PROD_CODE_T10_FTT = Convert.ToString("T10");
            CWA001_PROD_CODE_T10_RPB = Convert.ToString("T10RPB");
            CWA001_PROD_CODE_T15_FTF = Convert.ToString("T15");
            CWA001_PROD_CODE_T20_FTY = Convert.ToString("T20");
            CWA001_PROD_CODE_T30_FTY = Convert.ToString("T30");
            CWA001_PROD_CODE_WTR_FTW = Convert.ToString("01");
            CWA001_PROD_CODE_VDT_FWP = Convert.ToString("02");
            CWA001_PROD_CODE_VDT_FWC = Convert.ToString("03");
            CWA001_PROD_CODE_HVD_CTK = Convert.ToString("01");
            CWA001_PROD_CODE_HVD_WHB = Convert.ToString("03");
            CWA001_BURIAL_RULES_EFF = Convert.ToString("02");
            CWA001_BURIAL_RULES_ALT = Convert.ToString("04");
            CWA001_BURIAL_RULES_DEFAULT = Convert.ToString("00");
            CWA001_CHANNEL_RULES_BURIAL = AsHelper.ToInt(100);
            CWA001_CHANNEL_RULES_NON_CASH_VALUE = AsHelper.ToInt(85);
            CWA001_CHANNEL_RULES_TRM_TLE = AsHelper.ToInt(70);
            CWA001_CHANNEL_RULES_BASIC_TERM = AsHelper.ToInt(70);
            CWA001_CHANNEL_RULES_DEC_TERM = AsHelper.ToInt(20);
            CWA001_CHANNEL_RULES_CPTL_TERM = AsHelper.ToInt(55);
            CWA001_CHANNEL_RULES_EXECSRSIMP_TERM = AsHelper.ToInt(10);
            CWA001_CHANNEL_RULES_JOINT_FIRSTTOWPY_TERM = AsHelper.ToInt(60);
            CWA001_CHANNEL_RULES_JOINT_TERM = AsHelper.ToInt(60);
            CWA001_CHANNEL_RULES_HVD_TERM = AsHelper.ToInt(70);
            CWA001_CHANNEL_RULES_ADB_TERM = AsHelper.ToInt(70);
            CWA001_CHANNEL_RULES_CCPFP_TERM = AsHelper.ToInt(25);
            CWA001_CHANNEL_RULES_SPPR_TERM = AsHelper.ToInt(17);
            CWA001_MAX_FACE_VALUE_LIMIT_PAY_10_YR = AsHelper.ToInt(18);
            CWA001_MAX_FACE_VALUE_LIMIT_PAY_15_YR = AsHelper.ToInt(16);
            CWA001_MAX_FACE_VALUE_LIMIT_PAY_20_YR = AsHelper.ToInt(9);
            CWA001_EXCHANGE_TRANSFER_PREMIUM_MULTIPLIER = AsHelper.ToDouble(1.035);
            CWA001_ACCIDENT_RULES_MIN_EFF_ISSUE_AGE = AsHelper.ToInt(8);
            CWA001_ACCIDENT_RULES_FACTOR_PREMIUM = AsHelper.ToDouble(0.09);
            CBR001_PRODUCT_CODE_SCA = Convert.ToString("37");
            CBR001_PRODUCT_CODE_TRP = Convert.ToString("01");
            CBR001_PRODUCT_CODE_FSH = Convert.ToString("35");
            CBR001_PRODUCT_CODE_CLB = Convert.ToString("20");
            CBR001_PRODUCT_CODE_ANCHOR = Convert.ToString("07");
            AFA001_FLEX_VALUE_GENDER_M = Convert.ToString("00");
            AFA001_FLEX_VALUE_GENDER_F = Convert.ToString("01");
            AFA001_FLEX_VALUE_GENDER_U = Convert.ToString("02");
            AFA001_FLEX_VALUE_SMOKER = Convert.ToString("00");
            AFA001_FLEX_VALUE_NON_SMOKER = Convert.ToString("01");
            AFA001_FLEX_VALUE_UNKNOWN = Convert.ToString("02");
            AFA001_CPA_VALUE_SMOKER = Convert.ToString("00");
            AFA001_CPA_VALUE_NON_SMOKER = Convert.ToString("04");
            AFA001_ASSUMPTION_SET_PRODUCT_DEFAULT = Convert.ToString("71");
            AFA001_CHILD_RIDER_STAT = Convert.ToString("34");
            AFA001_CHILD_RIDER_RULES = Convert.ToString("01");
            AFA001_CH_RDR_CHD_AUTH_APTD_ANCH = Convert.ToString("02");
            AFA001_CH_RDR_CHD_WVD_BIRTH_RDR = Convert.ToString("03");
            AFA001_CH_RDR_CHD_MAT_INCMPTNT = Convert.ToString("04");
            CWA001_PROD_CODE_FSHEALTH = Convert.ToString("04");
            CIA001_CLIENT_INTERVAL_SYMM = Convert.ToString("22");
            CWA001_PROD_CODE_CLIENT_COV = Convert.ToString("34");
            CWA001_PROD_CODE_GIB = Convert.ToString("75");
            CIA001_TARGET_ISSUE_AGE_NON_SMOKER = Convert.ToString("76");
            CIA001_CLIENT_AGE_1 = Convert.ToString("77");
            CWA001_PROD_CODE_TRM_RDR = Convert.ToString("78");
            // The ADB code "08" set here and the CTN_FCP code "80" on the next line are the only
            // codes tested at the band override below.
            CWA001_PROD_CODE_ADB = Convert.ToString("08");
            CWA001_PROD_CODE_CTN_FCP = Convert.ToString("80");
            CIA001_ASSUMPTION_SET_DEFAULT = Convert.ToString("71");
            CBR001_ANCHOR_FACTOR = AsHelper.ToDouble(100.0);
            CBR001_BASE_PRODUCT_LIMPAY_10 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10");
            CBR001_BASE_PRODUCT_LIMPAY_15 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15");
            CBR001_BASE_PRODUCT_LIMPAY_20 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20");
            CBR001_BASE_PRODUCT_YRT_100 = Convert.ToString("SELDEVEX_SSPPL_BASE_YRT100");
            CBR001_ANCHOR = Convert.ToString("ANCHOR");
            CBR001_ANCHOR_FACTOR = AsHelper.ToDouble(100.0);
            RAA001_SEX_CODE_FEMALE = Convert.ToString("01");
            RAA001_SEX_CODE_MALE = Convert.ToString("02");
            RAA001_SEX_CODE_UNKNOWN = Convert.ToString("03");
            RAA001_SMOKE_CODE_SMOKER = Convert.ToString("01");
            RAA001_SMOKE_CODE_NON_SMOKER = Convert.ToString("02");
            RAA001_RULE_CODE = Convert.ToString("1618");
            // The map is replaced with an empty one just before filling, so only the twelve band
            // keys written at the end are returned.
            BandsLIMRRV=new Dictionary<string, object>();
            // The default table forms six consecutive bands: 0–49999, 50000–99999, 100000–249999,
            // 250000–499999, 500000–999999 and 1000000–999999999. Each minimum is one above the
            // previous maximum, so a whole-number amount falls into exactly one band, while a
            // fractional amount between two bands falls into none.
            BandMinimumAmount_01 = Convert.ToString("0");
            BandMaximumAmount_01 = Convert.ToString("49999");
            BandMinimumAmount_02 = Convert.ToString("50000");
            BandMaximumAmount_02 = Convert.ToString("99999");
            BandMinimumAmount_03 = Convert.ToString("100000");
            BandMaximumAmount_03 = Convert.ToString("249999");
            BandMinimumAmount_04 = Convert.ToString("250000");
            BandMaximumAmount_04 = Convert.ToString("499999");
            BandMinimumAmount_05 = Convert.ToString("500000");
            BandMaximumAmount_05 = Convert.ToString("999999");
            BandMinimumAmount_06 = Convert.ToString("1000000");
            // The top band's maximum of 999999999 acts as an upper cap. An amount above it gets no
            // band from the lookup.
            BandMaximumAmount_06 = Convert.ToString("999999999");
            // The test uses exact, case-sensitive string equality. "08" or "80" switches to the
            // wider table, while "8", " 08" or a null code keeps the default table.
            if(SegmentProductCode==CWA001_PROD_CODE_ADB||SegmentProductCode==CWA001_PROD_CODE_CTN_FCP)
            {
                // The override table shifts the cut points up: 0–99999, 100000–249999,
                // 250000–499999, 500000–999999, 1000000–4999999 and 5000000–999999999. For
                // example, 300000 lands in band 03 here but in band 04 under the default table.
                // All twelve bounds are reassigned in this branch, so no default value mixes into
                // the override table.
                BandMinimumAmount_01 = Convert.ToString("0");
                BandMaximumAmount_01 = Convert.ToString("99999");
                BandMinimumAmount_02 = Convert.ToString("100000");
                BandMaximumAmount_02 = Convert.ToString("249999");
                BandMinimumAmount_03 = Convert.ToString("250000");
                BandMaximumAmount_03 = Convert.ToString("499999");
                BandMinimumAmount_04 = Convert.ToString("500000");
                BandMaximumAmount_04 = Convert.ToString("999999");
                BandMinimumAmount_05 = Convert.ToString("1000000");
                BandMaximumAmount_05 = Convert.ToString("4999999");
                BandMinimumAmount_06 = Convert.ToString("5000000");
                BandMaximumAmount_06 = Convert.ToString("999999999");
            }

            // Keys are written max first, then min, for each band. The order has no effect on
            // lookups, but every key must keep this exact spelling for the band lookup to find it.
            AsHelper.CollectionSetValue(BandsLIMRRV, "BandMaximumAmount_01_FromMap", BandMaximumAmount_01);
            AsHelper.CollectionSetValue(BandsLIMRRV, "BandMinimumAmount_01_FromMap", BandMinimumAmount_01);
            AsHelper.CollectionSetValue(BandsLIMRRV, "BandMaximumAmount_02_FromMap", BandMaximumAmount_02);
            AsHelper.CollectionSetValue(BandsLIMRRV, "BandMinimumAmount_02_FromMap", BandMinimumAmount_02);
            AsHelper.CollectionSetValue(BandsLIMRRV, "BandMaximumAmount_03_FromMap", BandMaximumAmount_03);
            AsHelper.CollectionSetValue(BandsLIMRRV, "BandMinimumAmount_03_FromMap", BandMinimumAmount_03);
            AsHelper.CollectionSetValue(BandsLIMRRV, "BandMaximumAmount_04_FromMap", BandMaximumAmount_04);
            AsHelper.CollectionSetValue(BandsLIMRRV, "BandMinimumAmount_04_FromMap", BandMinimumAmount_04);
            AsHelper.CollectionSetValue(BandsLIMRRV, "BandMaximumAmount_05_FromMap", BandMaximumAmount_05);
            AsHelper.CollectionSetValue(BandsLIMRRV, "BandMinimumAmount_05_FromMap", BandMinimumAmount_05);
            AsHelper.CollectionSetValue(BandsLIMRRV, "BandMaximumAmount_06_FromMap", BandMaximumAmount_06);
            AsHelper.CollectionSetValue(BandsLIMRRV, "BandMinimumAmount_06_FromMap", BandMinimumAmount_06);
            // The returned map holds only strings. A caller that needs numbers must convert them,
            // as the band lookup does.
            return BandsLIMRRV;
        }
     }
}
