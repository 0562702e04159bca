/*
 * Builds the band-bound table for a product code as a dictionary of twelve string entries, one
 * minimum and one maximum for each of bands 01 to 06. Function_WLIllustrationGetBand reads these
 * entries back by key and converts them to doubles. A default table is assigned first, and every
 * bound is then reassigned when the product code is "08" or "80". The illustration context is
 * passed in but not read here. The result depends only on the product code, so repeated calls with
 * the same code yield equal tables.
 */
using System;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR  {
    using FendeVan.Engine.Library.Helpers.Interface;
    
    public static class Function_WLIllustrationGetBandsRules {
	    /// <summary>
	    /// Resolved from the Ninject kernel once, when the class initialises, and shared by every
	    /// call.
	    /// </summary>
	    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	    
	    /// <summary>
	    /// A new dictionary is built on every call, so a caller can keep or alter the result
	    /// without affecting later calls. SegmentProductCode is compared with the string ==
	    /// operator, which is an exact ordinal match. A null, empty or unmatched code therefore
	    /// gets the default table, and a value like "8" does not match "08".
	    /// </summary>
	    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, 
	        string SegmentProductCode) {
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
	        string RiderDesignation_TermInsuranceRider = System.Convert.ToString("04");
	        string SegmentProductCode_WLUltraplanII = System.Convert.ToString("22");
	        string SegmentProductCode_UVul = System.Convert.ToString("34");
	        string SegmentProductCode_SupremePlusUVUL = System.Convert.ToString("75");
	        string SegmentProductCode_PerformancePlusUVUL = System.Convert.ToString("76");
	        string SegmentProductCode_ExecutivePlusUVUL = System.Convert.ToString("77");
	        string SegmentProductCode_AccruxPlusUVUL = System.Convert.ToString("78");
	        // These two codes are the ones compared against SegmentProductCode below. A match on
	        // either selects the alternative band table.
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
	        // The keys written into this map are the contract with Function_WLIllustrationGetBand.
	        // Renaming a key here without renaming it in that reader would break the lookup for
	        // that bound.
	        Dictionary<string, object> RulesOutputCollection = new Dictionary<string, object>();
	        string BandMaximumAmount_01 = string.Empty;
	        string BandMinimumAmount_01 = string.Empty;
	        string BandMaximumAmount_02 = string.Empty;
	        string BandMinimumAmount_02 = string.Empty;
	        string BandMaximumAmount_03 = string.Empty;
	        string BandMinimumAmount_03 = string.Empty;
	        string BandMaximumAmount_04 = string.Empty;
	        string BandMinimumAmount_04 = string.Empty;
	        string BandMaximumAmount_05 = string.Empty;
	        string BandMinimumAmount_05 = string.Empty;
	        string BandMaximumAmount_06 = string.Empty;
	        string BandMinimumAmount_06 = string.Empty;
	        // Default table: adjacent bands meet at integer boundaries, with each maximum exactly
	        // one below the next band's minimum. Band 01 is 0 to 49999, band 02 is 50000 to 99999,
	        // band 03 is 100000 to 249999, band 04 is 250000 to 499999, band 05 is 500000 to
	        // 999999, and band 06 is 1000000 to 999999999. The values are kept as strings and are
	        // converted to numbers only by the reader.
	        BandMinimumAmount_01 = System.Convert.ToString("0");
	        BandMaximumAmount_01 = System.Convert.ToString("49999");
	        BandMinimumAmount_02 = System.Convert.ToString("50000");
	        BandMaximumAmount_02 = System.Convert.ToString("99999");
	        BandMinimumAmount_03 = System.Convert.ToString("100000");
	        BandMaximumAmount_03 = System.Convert.ToString("249999");
	        BandMinimumAmount_04 = System.Convert.ToString("250000");
	        BandMaximumAmount_04 = System.Convert.ToString("499999");
	        BandMinimumAmount_05 = System.Convert.ToString("500000");
	        BandMaximumAmount_05 = System.Convert.ToString("999999");
	        // Band 06 ends at the same ceiling of 999999999 in both tables, so the top of the
	        // range is identical whichever table is chosen.
	        BandMinimumAmount_06 = System.Convert.ToString("1000000");
	        BandMaximumAmount_06 = System.Convert.ToString("999999999");

	        // The alternative table moves each boundary up by one step. Band 01 widens to 0 to
	        // 99999, band 05 becomes 1000000 to 4999999, and band 06 starts at 5000000. For
	        // example, an amount of 150000 is band 03 under the default table but band 02 here,
	        // and 2000000 is band 06 by default but band 05 here.
	        if (((SegmentProductCode == SegmentProductCode_FSOVul) || (SegmentProductCode == SegmentProductCode_FSOVulWithStrongerSurvivorRider)))
	         {
	            // All twelve bounds are reassigned in this branch, so none of the default values
	            // carries into the alternative table. Any new band added to the default table
	            // needs a matching assignment here, or it would keep its default bounds for these
	            // two codes.
	            BandMinimumAmount_01 = System.Convert.ToString("0");
	            BandMaximumAmount_01 = System.Convert.ToString("99999");
	            BandMinimumAmount_02 = System.Convert.ToString("100000");
	            BandMaximumAmount_02 = System.Convert.ToString("249999");
	            BandMinimumAmount_03 = System.Convert.ToString("250000");
	            BandMaximumAmount_03 = System.Convert.ToString("499999");
	            BandMinimumAmount_04 = System.Convert.ToString("500000");
	            BandMaximumAmount_04 = System.Convert.ToString("999999");
	            BandMinimumAmount_05 = System.Convert.ToString("1000000");
	            BandMaximumAmount_05 = System.Convert.ToString("4999999");
	            BandMinimumAmount_06 = System.Convert.ToString("5000000");
	            BandMaximumAmount_06 = System.Convert.ToString("999999999");
	        }

	        // Each bound is stored under its variable name plus _FromMap, for twelve entries in
	        // total. The maximum-then-minimum order per band has no effect on how the reader looks
	        // the values up.
	        AsHelper.CollectionSetValue(RulesOutputCollection, "BandMaximumAmount_01_FromMap", BandMaximumAmount_01);
	        AsHelper.CollectionSetValue(RulesOutputCollection, "BandMinimumAmount_01_FromMap", BandMinimumAmount_01);
	        AsHelper.CollectionSetValue(RulesOutputCollection, "BandMaximumAmount_02_FromMap", BandMaximumAmount_02);
	        AsHelper.CollectionSetValue(RulesOutputCollection, "BandMinimumAmount_02_FromMap", BandMinimumAmount_02);
	        AsHelper.CollectionSetValue(RulesOutputCollection, "BandMaximumAmount_03_FromMap", BandMaximumAmount_03);
	        AsHelper.CollectionSetValue(RulesOutputCollection, "BandMinimumAmount_03_FromMap", BandMinimumAmount_03);
	        AsHelper.CollectionSetValue(RulesOutputCollection, "BandMaximumAmount_04_FromMap", BandMaximumAmount_04);
	        AsHelper.CollectionSetValue(RulesOutputCollection, "BandMinimumAmount_04_FromMap", BandMinimumAmount_04);
	        AsHelper.CollectionSetValue(RulesOutputCollection, "BandMaximumAmount_05_FromMap", BandMaximumAmount_05);
	        AsHelper.CollectionSetValue(RulesOutputCollection, "BandMinimumAmount_05_FromMap", BandMinimumAmount_05);
	        AsHelper.CollectionSetValue(RulesOutputCollection, "BandMaximumAmount_06_FromMap", BandMaximumAmount_06);
	        AsHelper.CollectionSetValue(RulesOutputCollection, "BandMinimumAmount_06_FromMap", BandMinimumAmount_06);

	        // The dictionary holds strings rather than numbers. The caller performs the numeric
	        // conversion before comparing.
	        return RulesOutputCollection;
	    }
    }
}
