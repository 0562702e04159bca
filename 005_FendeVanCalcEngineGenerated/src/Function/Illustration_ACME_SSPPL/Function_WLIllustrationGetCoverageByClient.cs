/*
 * Totals coverage per client across a policy's segments and stores the results back in the
 * premiums collection. It walks the segment GUID list and keeps only five product codes. For each
 * role on a kept segment, it looks up the role's client and adds a product-specific amount to that
 * client's running total. Alongside the totals, it records a GIB amount and a client-coverage
 * amount per client in two further maps. The three maps are written into PremiumsDataCollection
 * under fixed keys, and that same dictionary is returned, so the caller's collection is changed in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationGetCoverageByClient
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,Dictionary<string, object> SegmentsDataCollection,Dictionary<string, object> RolesDataCollection,Dictionary<string, object> PremiumsDataCollection)
        {
            // These are named constants shared with the other illustration functions. The product
            // codes compared at the segment filter are FSHEALTH "04", ADB "08", GIB "75", TRM_RDR
            // "78" and CLIENT_COV "34".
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
            double INFINITY=0.0;
            int INDEX_START_WITH_ONE=0;
            double INDEX_VALUE_ONE=0.0;
            double INDEX_VALUE_ZERO=0.0;
            int RETURN_VALUE_ZERO=0;
            int RETURN_VALUE_MINUS_ONE=0;
            double DOUBLE_RETURN_VALUE_MINUS_ONE=0.0;
            string GLOBAL_FLAG_CONDITIONAL_VALUE_CHECKED=string.Empty;
            string GLOBAL_FLAG_CONDITIONAL_VALUE_UNCHECKED=string.Empty;
            bool GLOBAL_FLAG_CONDITIONAL_VALUE_TRUE=false;
            bool GLOBAL_FLAG_CONDITIONAL_VALUE_FALSE=false;
            string GLOBAL_SEGMENT_ROLL_ACTIVE=string.Empty;
            string GLOBAL_SEGMENT_ROLL_INACTIVE=string.Empty;
            int COMPARISON_VALUE_INT_ONE=0;
            int COMPARISON_VALUE_INT_ZERO=0;
            string COMPARISON_VALUE_STRING_NA=string.Empty;
            double COMPARISON_VALUE_DOUBLE_PI=0.0;
            int ARRAY_SIZE_OF_PRODUCT_RULES=0;
            // Three per-client maps keyed by client GUID: the running total coverage, the map
            // named for ADB (which is filled from client-coverage segments), and the GIB amount.
            Dictionary<string, object> AllClientsTotalCoverageByClient=new Dictionary<string, object>();
            Dictionary<string, object> AllClientsADBAmountByClient=new Dictionary<string, object>();
            Dictionary<string, object> AllClientsGIBAmountByClient=new Dictionary<string, object>();
            List<string> SegmentsGUIDArray=new List<string>();
            int SegmentsGUIDArraySize=0;
            int SegmentCounter=0;
            string SegmentGUIDItem=string.Empty;
            string SegmentProductCode=string.Empty;
            double SegmentAmount=0.0;
            string SegmentRolesArrayName=string.Empty;
            List<string> SegmentRolesArray=new List<string>();
            int SegmentRolesArraySize=0;
            int RoleCounter=0;
            string RoleGUIDItem=string.Empty;
            string RoleClientGUIDItem=string.Empty;
            double TotCovAmtClient=0.0;
            string EffIssueAgeItem=string.Empty;
            int EffIssueAge=0;
            INFINITY = AsHelper.ToDouble(999999999999);
            INDEX_START_WITH_ONE = AsHelper.ToInt(1);
            INDEX_VALUE_ONE = AsHelper.ToDouble(1);
            INDEX_VALUE_ZERO = AsHelper.ToDouble(0);
            RETURN_VALUE_ZERO = AsHelper.ToInt(0);
            RETURN_VALUE_MINUS_ONE = AsHelper.ToInt(-1);
            DOUBLE_RETURN_VALUE_MINUS_ONE = AsHelper.ToDouble(-1.0);
            GLOBAL_FLAG_CONDITIONAL_VALUE_CHECKED = Convert.ToString("CHECKED");
            GLOBAL_FLAG_CONDITIONAL_VALUE_UNCHECKED = Convert.ToString("UNCHECKED");
            GLOBAL_FLAG_CONDITIONAL_VALUE_TRUE = AsHelper.ToBool(true);
            GLOBAL_FLAG_CONDITIONAL_VALUE_FALSE = AsHelper.ToBool(false);
            GLOBAL_SEGMENT_ROLL_ACTIVE = Convert.ToString("01");
            GLOBAL_SEGMENT_ROLL_INACTIVE = Convert.ToString("00");
            COMPARISON_VALUE_INT_ONE = AsHelper.ToInt(1);
            COMPARISON_VALUE_INT_ZERO = AsHelper.ToInt(0);
            COMPARISON_VALUE_STRING_NA = Convert.ToString("NA");
            COMPARISON_VALUE_DOUBLE_PI = AsHelper.ToDouble(3.141592);
            ARRAY_SIZE_OF_PRODUCT_RULES = AsHelper.ToInt(2);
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
            // Fresh maps are created on each call, so results from an earlier call are not carried
            // into this one.
            AllClientsTotalCoverageByClient=new Dictionary<string, object>();
            AllClientsADBAmountByClient=new Dictionary<string, object>();
            AllClientsGIBAmountByClient=new Dictionary<string, object>();
            // The empty list built here is replaced at once by the stored segment GUID list. The
            // cast needs the stored value to be a List<string>: any other type throws
            // InvalidCastException, and a null value makes the Count read below throw.
            SegmentsGUIDArray=new List<string>(AsHelper.ToInt(0));
            SegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            SegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentsGUIDArrayKey");
            SegmentsGUIDArraySize = SegmentsGUIDArray.Count;
            // Segments are visited in the order of the GUID list. Each segment's fields are read
            // from SegmentsDataCollection under a prefix plus the segment GUID, such as
            // "SegmentProductCode_" followed by the GUID.
            for (SegmentCounter=0; SegmentCounter<SegmentsGUIDArraySize; SegmentCounter++)
            {
                SegmentGUIDItem = Convert.ToString(AsHelper.ItemAtIndex(SegmentsGUIDArray, SegmentCounter));
                // Convert.ToString turns a null value into an empty string. A segment with no
                // product code therefore matches none of the codes below and is skipped.
                SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentProductCode_" + SegmentGUIDItem));
                // Only these five product codes contribute. Segments of any other product leave
                // all three maps unchanged.
                if(SegmentProductCode==CWA001_PROD_CODE_FSHEALTH||SegmentProductCode==CWA001_PROD_CODE_ADB||SegmentProductCode==CWA001_PROD_CODE_GIB||SegmentProductCode==CWA001_PROD_CODE_TRM_RDR||SegmentProductCode==CWA001_PROD_CODE_CLIENT_COV)
                {
                    // The amount is read once per segment. The FSHEALTH branch below overwrites it
                    // for the rest of this segment.
                    SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentAmount_" + SegmentGUIDItem));
                    SegmentRolesArrayName = "SegmentRolesGUIDArray_" + SegmentGUIDItem;
                    SegmentRolesArray=new List<string>(AsHelper.ToInt(0));
                    SegmentRolesArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                    // The same cast rule as for the segment list applies: this segment's roles
                    // entry must be a List<string>. A segment with an empty roles list contributes
                    // nothing to any map.
                    SegmentRolesArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentRolesArrayName);
                    SegmentRolesArraySize = SegmentRolesArray.Count;
                    for (RoleCounter=0; RoleCounter<SegmentRolesArraySize; RoleCounter++)
                    {
                        // Each role is resolved to its client GUID. A client who holds two roles
                        // on one segment has that segment's contribution added twice.
                        RoleGUIDItem = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesArray, RoleCounter));
                        RoleClientGUIDItem = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, "RoleClientGUID_" + RoleGUIDItem));
                        // The total starts from the client's current value, so amounts from
                        // several segments and roles accumulate under one key.
                        TotCovAmtClient = AsHelper.ToDouble(AsHelper.ItemAtIndex(AllClientsTotalCoverageByClient, RoleClientGUIDItem));
                        // FSHEALTH ignores the segment's own amount and adds the policy-wide value
                        // stored under TotalCoverageAmountKey in the premiums collection.
                        if(SegmentProductCode==CWA001_PROD_CODE_FSHEALTH)
                        {
                            // Because SegmentAmount is overwritten here, every remaining role of
                            // this FSHEALTH segment reads the same policy-wide value.
                            SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalCoverageAmountKey"));
                            TotCovAmtClient = TotCovAmtClient+SegmentAmount;
                        }

                        // ADB adds the segment amount once. For example, an ADB of 100000 on a
                        // client whose total is 50000 gives 150000.
                        if(SegmentProductCode==CWA001_PROD_CODE_ADB)
                        {
                            TotCovAmtClient = TotCovAmtClient+SegmentAmount;
                        }

                        // GIB counts double toward the total only when the segment's effective
                        // issue age is 10 or more. A 25000 GIB at age 12 adds 50000; at age 8 it
                        // adds nothing.
                        if(SegmentProductCode==CWA001_PROD_CODE_GIB)
                        {
                            EffIssueAgeItem = "EffIssueAge_" + SegmentGUIDItem;
                            EffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAgeItem));
                            if(EffIssueAge>=10)
                            {
                                TotCovAmtClient = TotCovAmtClient+2.0*SegmentAmount;
                            }

                            // The GIB amount is stored for the client whatever the age. Unlike the
                            // total, it is not added to any earlier GIB amount for that client.
                            AsHelper.CollectionSetValue(AllClientsGIBAmountByClient, RoleClientGUIDItem, SegmentAmount);
                        }

                        // Client-coverage segments add nothing to the total. Their amount is
                        // stored for the client in the map named for ADB, again without summing
                        // earlier entries.
                        if(SegmentProductCode==CWA001_PROD_CODE_CLIENT_COV)
                        {
                            AsHelper.CollectionSetValue(AllClientsADBAmountByClient, RoleClientGUIDItem, SegmentAmount);
                        }

                        // Term-rider amounts count double, so a 50000 rider adds 100000 to the
                        // client's total.
                        if(SegmentProductCode==CWA001_PROD_CODE_TRM_RDR)
                        {
                            TotCovAmtClient = TotCovAmtClient+2.0*SegmentAmount;
                        }

                        // The total is written for every kept role, including client-coverage
                        // roles that added nothing. Such a client therefore still gets an entry in
                        // the totals map.
                        AsHelper.CollectionSetValue(AllClientsTotalCoverageByClient, RoleClientGUIDItem, TotCovAmtClient);
                    }
                }
            }

            // Results go into the caller's PremiumsDataCollection under these three keys. Later
            // steps must use these exact key names to read them.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "AllClientsTotalCoverageByClientKey", AllClientsTotalCoverageByClient);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "AllClientsADBAmountByClientKey", AllClientsADBAmountByClient);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "AllClientsGIBAmountByClientKey", AllClientsGIBAmountByClient);
            // Returns the same dictionary that was passed in, now holding the three maps.
            return PremiumsDataCollection;
        }
     }
}
