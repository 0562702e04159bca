/*
 * Totals coverage per client across a policy's segments and stores three per-client maps back into
 * PremiumsDataCollection, which it also returns. Segment GUIDs are listed under
 * SegmentsGUIDArrayKey. Each segment's product code, amount, role GUIDs and effective issue age
 * sit in SegmentsDataCollection under a prefix plus that GUID, and each role GUID maps to a client
 * GUID through RolesDataCollection. Only segments coded "04", "08", "75", "78" or "34" are
 * processed, and each code adds to the client's running total by its own rule. The ADB and GIB
 * maps hold the latest "34" or "75" amount seen for a client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR  {
    using FendeVan.Engine.Library.Helpers.Interface;
    
    public static class Function_WLIllustrationGetCoverageByClient {
	    /// <summary>
	    /// Resolved from the Ninject kernel once, when the class initialises, and shared by every
	    /// call.
	    /// </summary>
	    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	    
	    /// <summary>
	    /// PremiumsDataCollection is changed in place and the same instance is returned. The three
	    /// per-client maps start empty on every call, so totals from an earlier call are never
	    /// added to. PremiumsDataCollection must also already hold TotalCoverageAmountKey whenever
	    /// a segment coded "04" is present.
	    /// </summary>
	    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> PremiumsDataCollection) {
	        string BandDesignation_01 = string.Empty;
	        string BandDesignation_02 = string.Empty;
	        string BandDesignation_03 = string.Empty;
	        string BandDesignation_04 = string.Empty;
	        string BandDesignation_05 = string.Empty;
	        string BandDesignation_06 = string.Empty;
	        string BandDesignation_07 = string.Empty;
	        string BandDesignation_08 = string.Empty;
	        string BandDesignation_09 = string.Empty;
	        string BandDesignation_10 = string.Empty;
	        string BandDesignation_11 = string.Empty;
	        string BandDesignation_12 = string.Empty;
	        string BandDesignation_13 = string.Empty;
	        string BandDesignation_14 = string.Empty;
	        string BandDesignation_15 = string.Empty;
	        string BandDesignation_16 = string.Empty;
	        string BandDesignation_17 = string.Empty;
	        string BandDesignation_18 = string.Empty;
	        string BandDesignation_19 = string.Empty;
	        string BandDesignation_default = string.Empty;
	        int Mortality_Age_Minimum_For_Relax_Fully_Underwritten_Male = 0;
	        int Mortality_Age_Minimum_For_Relax_Fully_Underwritten_Female = 0;
	        int Mortality_Age_Minimum_For_Male = 0;
	        int Mortality_Age_Minimum_For_Female = 0;
	        int Mortality_Min_Age_For_FO_Round_To_Youngest_Age_Distance_From_Band_Boundary = 0;
	        int Mortality_Max_Age_For_FO_Round_To_Youngest_Age_Distance_From_Band_Boundary = 0;
	        int Mortality_Min_Age_For_FO_Round_To_Oldest_Age_Distance_From_Band_Boundary = 0;
	        int Mortality_Max_Age_For_FO_Round_To_Oldest_Age_Distance_From_Band_Boundary = 0;
	        int Mortality_Round_To_Youngest_Age_Distance_From_Band_Boundary = 0;
	        int Mortality_Round_To_Oldest_Age_Distance_From_Band_Boundary = 0;
	        int Mortality_Distance_From_BandThree_Boundary_To_Round_Age_From_To_Youngest = 0;
	        int Mortality_Atained_Age_Round_Distance_From_Auto_Indemnity_Boundary = 0;
	        int AnnualQuotePremiumsDiscountPercentage_For_Preffered_Non_Preffered_First_Second_And_Third_Class = 0;
	        int Guarantee_From_Coverage_Maturity_Years = 0;
	        int AP_TCM_COMMON_OLD = 0;
	        BandDesignation_01 = System.Convert.ToString("01");
	        BandDesignation_02 = System.Convert.ToString("02");
	        BandDesignation_03 = System.Convert.ToString("01");
	        BandDesignation_04 = System.Convert.ToString("03");
	        BandDesignation_05 = System.Convert.ToString("01");
	        BandDesignation_06 = System.Convert.ToString("12");
	        BandDesignation_07 = System.Convert.ToString("99");
	        BandDesignation_08 = System.Convert.ToString("T10");
	        BandDesignation_09 = System.Convert.ToString("T10RPB");
	        BandDesignation_10 = System.Convert.ToString("T15");
	        BandDesignation_11 = System.Convert.ToString("T20");
	        BandDesignation_12 = System.Convert.ToString("T30");
	        BandDesignation_13 = System.Convert.ToString("01");
	        BandDesignation_14 = System.Convert.ToString("02");
	        BandDesignation_15 = System.Convert.ToString("03");
	        BandDesignation_16 = System.Convert.ToString("01");
	        BandDesignation_17 = System.Convert.ToString("03");
	        BandDesignation_18 = System.Convert.ToString("02");
	        BandDesignation_19 = System.Convert.ToString("04");
	        BandDesignation_default = System.Convert.ToString("00");
	        Mortality_Age_Minimum_For_Relax_Fully_Underwritten_Male = AsHelper.ToInt(100);
	        Mortality_Age_Minimum_For_Relax_Fully_Underwritten_Female = AsHelper.ToInt(85);
	        Mortality_Age_Minimum_For_Male = AsHelper.ToInt(70);
	        Mortality_Age_Minimum_For_Female = AsHelper.ToInt(70);
	        Mortality_Min_Age_For_FO_Round_To_Youngest_Age_Distance_From_Band_Boundary = AsHelper.ToInt(20);
	        Mortality_Max_Age_For_FO_Round_To_Youngest_Age_Distance_From_Band_Boundary = AsHelper.ToInt(55);
	        Mortality_Min_Age_For_FO_Round_To_Oldest_Age_Distance_From_Band_Boundary = AsHelper.ToInt(10);
	        Mortality_Max_Age_For_FO_Round_To_Oldest_Age_Distance_From_Band_Boundary = AsHelper.ToInt(60);
	        Mortality_Round_To_Youngest_Age_Distance_From_Band_Boundary = AsHelper.ToInt(60);
	        Mortality_Round_To_Oldest_Age_Distance_From_Band_Boundary = AsHelper.ToInt(70);
	        Mortality_Distance_From_BandThree_Boundary_To_Round_Age_From_To_Youngest = AsHelper.ToInt(70);
	        Mortality_Atained_Age_Round_Distance_From_Auto_Indemnity_Boundary = AsHelper.ToInt(25);
	        AnnualQuotePremiumsDiscountPercentage_For_Preffered_Non_Preffered_First_Second_And_Third_Class = AsHelper.ToInt(17);
	        Guarantee_From_Coverage_Maturity_Years = AsHelper.ToInt(18);
	        AP_TCM_COMMON_OLD = AsHelper.ToInt(16);
	        int RoundToInt_Value_Variable = AsHelper.ToInt(0);
	        double AP_TCM = AsHelper.ToDouble(1.035);
	        int Guarantee_COI_Trigger_Duration = AsHelper.ToInt(8);
	        double CLIENT_NET_WORTH_LIMIT = AsHelper.ToDouble(0.09);
	        string SegmentProductCode_MajorMedicalStandardPlan = System.Convert.ToString("37");
	        string SegmentProductCode_MajorMedicalStandardPlanWithMajorMedicalPlusPlanEndorsement = System.Convert.ToString("01");
	        string SegmentProductCode_ShieldLTCProtectionAccess = System.Convert.ToString("35");
	        string SegmentProductCode_SunnybReturnOfPremium = System.Convert.ToString("20");
	        string SegmentProductCode_WholeLifeIncomeAssure_WaiverOfMonthlyDeductionForWLIA = System.Convert.ToString("07");
	        string RiderDesignation_WithoutExtras = System.Convert.ToString("00");
	        string RiderDesignation_OneExtra = System.Convert.ToString("01");
	        string RiderDesignation_TwoExtras = System.Convert.ToString("02");
	        string RiderDesignation_NoRiders = System.Convert.ToString("00");
	        string RiderDesignation_OneGroup = System.Convert.ToString("01");
	        string RiderDesignation_TwoGroups = System.Convert.ToString("02");
	        string RiderDesignation_NoRiders1 = System.Convert.ToString("00");
	        string RiderDesignation_FourRiders = System.Convert.ToString("04");
	        string SegmentProductCodes_WL_AT00_AT10_USD_CAD_EUR_IND = System.Convert.ToString("71");
	        string SegmentProductCodes_VapCoyLTC = System.Convert.ToString("34");
	        string RiderDesignation_AcceleratedBenefitRiderOption1A = System.Convert.ToString("01");
	        string RiderDesignation_AcceleratedBenefitRiderOption2A = System.Convert.ToString("02");
	        string RiderDesignation_AcceleratedBenefitRiderOption3A = System.Convert.ToString("03");
	        string RiderDesignation_AcceleratedBenefitRiderOption4A = System.Convert.ToString("04");
	        // This value is compared below against segment product codes, alongside the product
	        // codes declared further down. A segment coded "04" takes its amount from the
	        // policy-wide total rather than from the segment.
	        string RiderDesignation_TermInsuranceRider = System.Convert.ToString("04");
	        string SegmentProductCode_WLUltraplanII = System.Convert.ToString("22");
	        string SegmentProductCode_UVul = System.Convert.ToString("34");
	        string SegmentProductCode_SupremePlusUVUL = System.Convert.ToString("75");
	        string SegmentProductCode_PerformancePlusUVUL = System.Convert.ToString("76");
	        string SegmentProductCode_ExecutivePlusUVUL = System.Convert.ToString("77");
	        string SegmentProductCode_AccruxPlusUVUL = System.Convert.ToString("78");
	        string SegmentProductCode_FSOVul = System.Convert.ToString("08");
	        string SegmentProductCode_FSOVulWithStrongerSurvivorRider = System.Convert.ToString("80");
	        string SegmentProductCode_ApplePieTCM = System.Convert.ToString("71");
	        double COIUnits_PerUnitAmount = AsHelper.ToDouble(100);
	        string RiderDesignation_OTR_EIA_YRT_UWR_ADB_GIB_DI_SD = System.Convert.ToString("01");
	        string RiderDesignation_OtherRiders = System.Convert.ToString("02");
	        string RiderDesignation_WI = System.Convert.ToString("03");
	        string RiderDesignation_WWD = System.Convert.ToString("01");
	        string RiderDesignation_NoWWD = System.Convert.ToString("02");
	        string RiderDesignation_WaiverIndicator = System.Convert.ToString("03");
	        string RiderDesignation_NoWI = System.Convert.ToString("04");
	        string RiderDesignation_AB = System.Convert.ToString("05");
	        string RiderDesignation_GIB = System.Convert.ToString("52");
	        string RiderDesignation_GIB_Max = System.Convert.ToString("53");
	        string Rider_GIB_Max_DC_CI_AI_CRS_CLR_CRM_CRU_PIV_RIR_QPR = System.Convert.ToString("520");
	        string Rider_GIB_DC_CI_AI_CRS_CLR_CRM_CRU_PIV_RIR_QPR = System.Convert.ToString("530");
	        string RiderDesignation_EI = System.Convert.ToString("161");
	        string RiderDesignation_EIW = System.Convert.ToString("162");
	        string RiderDesignation_ED = System.Convert.ToString("163");
	        string RiderDesignation_EDW = System.Convert.ToString("164");
	        string RiderDesignation_EIEDW = System.Convert.ToString("1618");
	        string RiderDesignation_WithoutWDD = System.Convert.ToString("06");
	        string RiderDesignation_WithWDD = System.Convert.ToString("07");
	        string RiderDesignation_TRAD = System.Convert.ToString("08");
	        string RiderDesignation_NoTRAD = System.Convert.ToString("09");
	        double FieldValue_Infinity = 0;
	        int COI_Guarantee_ONLY = 0;
	        double FieldValue_Number_1 = 0;
	        double FieldValue_Number_0 = 0;
	        int FieldValue_TriState_False = 0;
	        int FieldValue_TriState_True = 0;
	        double FieldValue_Number_Negative_1 = 0;
	        string FieldValue_CheckState_Checked = string.Empty;
	        string FieldValue_CheckState_Unchecked = string.Empty;
	        bool FieldValue_Bool_True = false;
	        bool FieldValue_Bool_False = false;
	        string IndividualGender_Male = string.Empty;
	        string IndividualGender_Female = string.Empty;
	        int Guaranteed_Naught = 0;
	        int Guaranteed_One = 0;
	        string RiderDesignation_Rider_NA = string.Empty;
	        double InsuranceConstants_PI = 0;
	        int Predetermined_Values_2 = 0;
	        FieldValue_Infinity = AsHelper.ToDouble(999999999999L);
	        COI_Guarantee_ONLY = AsHelper.ToInt(1);
	        FieldValue_Number_1 = AsHelper.ToDouble(1);
	        FieldValue_Number_0 = AsHelper.ToDouble(0);
	        FieldValue_TriState_False = AsHelper.ToInt(0);
	        FieldValue_TriState_True = AsHelper.ToInt(-1);
	        FieldValue_Number_Negative_1 = AsHelper.ToDouble(-1);
	        FieldValue_CheckState_Checked = System.Convert.ToString("CHECKED");
	        FieldValue_CheckState_Unchecked = System.Convert.ToString("UNCHECKED");
	        FieldValue_Bool_True = AsHelper.ToBool(true);
	        FieldValue_Bool_False = AsHelper.ToBool(false);
	        IndividualGender_Male = System.Convert.ToString("01");
	        IndividualGender_Female = System.Convert.ToString("00");
	        Guaranteed_Naught = AsHelper.ToInt(1);
	        Guaranteed_One = AsHelper.ToInt(0);
	        RiderDesignation_Rider_NA = System.Convert.ToString("NA");
	        InsuranceConstants_PI = AsHelper.ToDouble(3.141592);
	        Predetermined_Values_2 = AsHelper.ToInt(2);
	        // All three maps are keyed by client GUID. The total-coverage map accumulates across
	        // every qualifying segment and role, while the ADB and GIB maps are overwritten, so
	        // each keeps only the last amount written for a client.
	        Dictionary<string, object> AllClientsADBAmountByClientCollection = new Dictionary<string, object>();
	        Dictionary<string, object> AllClientsTotalCoverageByClientCollection = new Dictionary<string, object>();
	        Dictionary<string, object> AllClientsGIBAmountByClientCollection = new Dictionary<string, object>();
	        List<string> SegmentCollection = new List<string>(AsHelper.ToInt(0));
	        SegmentCollection.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
	        int SegmentCollectionLimitIndex = 0;
	        int i = 0;
	        string GUID = string.Empty;
	        string SegmentProductCode_GUID = string.Empty;
	        string SegmentProductCode_GUID_KEY = string.Empty;
	        double SegmentAmount = 0;
	        string SegmentAmount_GUID = string.Empty;
	        string SegmentRolesGUIDArray_GUID = string.Empty;
	        List<string> SegmentRolesGUIDArray_KEY = new List<string>();
	        int SegmentRolesGUIDArray_KEY_LimitIndex = 0;
	        int j = 0;
	        string RolesGUID_VALUE = string.Empty;
	        string RoleClientGUID_VALUE_GUID = string.Empty;
	        string RoleClientGUID_VALUE_GUID_KEY = string.Empty;
	        double ConsolidatedArray_VALUE = 0;
	        string AdjacentSegmentIssueAge_GUID = string.Empty;
	        int AdjacentSegmentIssueAge_KEY = 0;
	        // The stored entry must be a List<string>, or the cast throws. If the entry is null,
	        // the cast succeeds but the Count read on the next line throws. An empty list skips
	        // the loop, and all three maps are stored empty.
	        SegmentCollection = (List<string>) AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentsGUIDArrayKey");
	        SegmentCollectionLimitIndex = SegmentCollection.Count;

	        for (i = 0; i <= SegmentCollectionLimitIndex - 1; i++) {
	             // loop through segments
	            GUID = System.Convert.ToString((object) AsHelper.ItemAtIndex(SegmentCollection, i));
	            // Per-segment keys are the field prefix plus the segment GUID. For example, GUID
	            // "A1" is read as "SegmentProductCode_A1", "SegmentAmount_A1",
	            // "SegmentRolesGUIDArray_A1" and "EffIssueAge_A1".
	            SegmentProductCode_GUID = "SegmentProductCode_" + GUID;
	            SegmentProductCode_GUID_KEY = System.Convert.ToString((object) AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCode_GUID));
	            // Only these five codes qualify. A segment with any other code adds nothing to any
	            // map, and its roles are never looked at.
	            if ((SegmentProductCode_GUID_KEY == RiderDesignation_TermInsuranceRider) || (SegmentProductCode_GUID_KEY == SegmentProductCode_FSOVul) || (SegmentProductCode_GUID_KEY == SegmentProductCode_SupremePlusUVUL) || (SegmentProductCode_GUID_KEY == SegmentProductCode_AccruxPlusUVUL) || (SegmentProductCode_GUID_KEY == SegmentProductCode_UVul)) {
	                SegmentAmount_GUID = "SegmentAmount_" + GUID;
	                // The amount is read once per segment. For code "04", however, it is
	                // overwritten inside the role loop with TotalCoverageAmountKey, so that
	                // segment's own stored amount plays no part in the result.
	                SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentAmount_GUID));
	                SegmentRolesGUIDArray_GUID = "SegmentRolesGUIDArray_" + GUID;
	                SegmentRolesGUIDArray_KEY = new List<string>(AsHelper.ToInt(0));
	                SegmentRolesGUIDArray_KEY.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
	                // The empty list built just above is replaced at once by the segment's stored
	                // role list. That entry must also be a List<string> for the cast to succeed,
	                // and the same null caveat applies at Count.
	                SegmentRolesGUIDArray_KEY = (List<string>) AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentRolesGUIDArray_GUID);
	                SegmentRolesGUIDArray_KEY_LimitIndex = SegmentRolesGUIDArray_KEY.Count;

	                for (j = 0; j <= SegmentRolesGUIDArray_KEY_LimitIndex - 1; j++) {
	                     // loop through roles
	                    RolesGUID_VALUE = System.Convert.ToString((object) AsHelper.ItemAtIndex(SegmentRolesGUIDArray_KEY, j));
	                    // Roles resolve to clients, so two roles that belong to the same client,
	                    // whether on one segment or on several, add into a single total.
	                    RoleClientGUID_VALUE_GUID = "RoleClientGUID_" + RolesGUID_VALUE;
	                    RoleClientGUID_VALUE_GUID_KEY = System.Convert.ToString((object) AsHelper.ItemAtIndex(RolesDataCollection, RoleClientGUID_VALUE_GUID));
	                    // The calculation starts from the client's total so far, so each
	                    // qualifying role adds to earlier contributions instead of replacing them.
	                    ConsolidatedArray_VALUE = AsHelper.ToDouble(AsHelper.ItemAtIndex(AllClientsTotalCoverageByClientCollection, RoleClientGUID_VALUE_GUID_KEY));
	                    if (((SegmentProductCode_GUID_KEY == RiderDesignation_TermInsuranceRider))) {
	                        // Example: a "04" segment with roles for two different clients adds
	                        // the full TotalCoverageAmountKey value to each client's total, not a
	                        // share of it.
	                        SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalCoverageAmountKey"));
	                        ConsolidatedArray_VALUE = ConsolidatedArray_VALUE + SegmentAmount;
	                    }

	                    // A "08" segment adds its own amount once for each role. For example,
	                    // 40000 with one role raises that client's total by 40000.
	                    if (((SegmentProductCode_GUID_KEY == SegmentProductCode_FSOVul))) {
	                        ConsolidatedArray_VALUE = ConsolidatedArray_VALUE + SegmentAmount;
	                    }

	                    // For "75", the amount counts double toward the total only when the
	                    // segment's effective issue age is 10 or more. For example, amount 50000
	                    // at age 12 adds 100000, while at age 9 it adds nothing. The GIB map
	                    // records the plain 50000 either way.
	                    if (((SegmentProductCode_GUID_KEY == SegmentProductCode_SupremePlusUVUL))) {
	                        AdjacentSegmentIssueAge_GUID = "EffIssueAge_" + GUID;
	                        AdjacentSegmentIssueAge_KEY = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, AdjacentSegmentIssueAge_GUID));
	                        if ((AdjacentSegmentIssueAge_KEY >= 10)) {
	                            ConsolidatedArray_VALUE = ConsolidatedArray_VALUE + 2 * SegmentAmount;
	                        }

	                        AsHelper.CollectionSetValue(AllClientsGIBAmountByClientCollection, RoleClientGUID_VALUE_GUID_KEY, SegmentAmount);
	                    }

	                    // For "34", the amount goes only to the ADB map and not to the total. The
	                    // client's unchanged total is still written back below.
	                    if (((SegmentProductCode_GUID_KEY == SegmentProductCode_UVul))) {
	                        AsHelper.CollectionSetValue(AllClientsADBAmountByClientCollection, RoleClientGUID_VALUE_GUID_KEY, SegmentAmount);
	                    }

	                    // For "78", the amount always counts double, regardless of age. For
	                    // example, 30000 adds 60000.
	                    if (((SegmentProductCode_GUID_KEY == SegmentProductCode_AccruxPlusUVUL))) {
	                        ConsolidatedArray_VALUE = ConsolidatedArray_VALUE + 2 * SegmentAmount;
	                    }

	                    // The total is written after every role, so the next role or segment for
	                    // the same client reads the updated figure. Example: one client with a
	                    // "08" segment of 40000 and a "78" segment of 30000 ends with 40000 +
	                    // 60000 = 100000.
	                    AsHelper.CollectionSetValue(AllClientsTotalCoverageByClientCollection, RoleClientGUID_VALUE_GUID_KEY, ConsolidatedArray_VALUE);
	                } // end loop
	            }
	        } // end loop

	        // The maps are stored under fixed keys, ready for other functions to read from
	        // PremiumsDataCollection after this call.
	        AsHelper.CollectionSetValue(PremiumsDataCollection, "AllClientsTotalCoverageByClientKey", AllClientsTotalCoverageByClientCollection);
	        AsHelper.CollectionSetValue(PremiumsDataCollection, "AllClientsADBAmountByClientKey", AllClientsADBAmountByClientCollection);
	        AsHelper.CollectionSetValue(PremiumsDataCollection, "AllClientsGIBAmountByClientKey", AllClientsGIBAmountByClientCollection);

	        // The caller receives the same dictionary it passed in, now carrying the three added
	        // entries.
	        return PremiumsDataCollection;
	    }
    }
}
