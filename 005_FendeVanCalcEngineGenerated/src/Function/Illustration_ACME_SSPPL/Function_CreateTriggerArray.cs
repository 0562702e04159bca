/*
 * Builds a list of 0/1 flags of a given length that marks which illustration periods a trigger
 * covers, and hands it back through the ref TriggerArray parameter. Execute first fills the list
 * with zeros. One of two branches then picks a first index, a number of passes and a step.
 * TriggerArrayMode "01" starts from the duration between the illustration start and the trigger
 * start, and "12" starts from the month offset of the trigger start. A shared loop writes 1 at the
 * first index, then at the first index plus the step, and so on, skipping any index outside the
 * list. Date arithmetic comes from an IAsHelper resolved once through Ninject, and the return
 * value is the fixed code "NA".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure;

//BEGIN_NON_MODIFIABLE_USING_BLOCK

using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

//END_NON_MODIFIABLE_USING_BLOCK

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    //BEGIN_NON_MODIFIABLE_CLASS_HEADER_BLOCK

    public static class Function_CreateTriggerArray
    {
        /// <summary>
        /// Resolved once from the shared Ninject kernel when the class is first used, then shared
        /// by every call; an exception during that resolution makes the type initializer fail.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        //END_NON_MODIFIABLE_CLASS_HEADER_BLOCK



        ///<summary>Function_CreateTriggerArray() </summary>
        public static string Execute(IllustrationContext illusCtx, DateTime? TriggerStartDate, DateTime? TriggerEndDate, DateTime? IllustrationStartDate, string TriggerMode, int TriggerArrayLenght, string TriggerArrayMode, ref List<int?> TriggerArray)
        {
            double gbl_BigValue = AsHelper.ToDouble(999999999999);
            int gbl_One = AsHelper.ToInt(1);
            double gbl_ONE = AsHelper.ToDouble(1);
            double gbl_ZERO = AsHelper.ToDouble(0);
            // Zero is both the fill value for every slot and the lowest index the marking loop
            // accepts.
            int gbl_Zero_INT = AsHelper.ToInt(0);
            int gbl_MinusOne = AsHelper.ToInt(-1);
            double gbl_MinusOne_DBL = AsHelper.ToDouble(-1.000);
            string gbl_Target_CHECKED = System.Convert.ToString("CHECKED");
            string gbl_Target_UNCHECKED = System.Convert.ToString("UNCHECKED");
            bool gbl_Boolean_True = AsHelper.ToBool(true);
            bool gbl_Boolean_False = AsHelper.ToBool(false);
            string gbl_YES = System.Convert.ToString("01");
            string gbl_NO = System.Convert.ToString("00");
            int gbl_AplyIndm_Index_True = AsHelper.ToInt(1);
            // Value written into each triggered slot; slots the loop never reaches keep the 0 they
            // were filled with.
            int gbl_AplyIndm_Index_False = AsHelper.ToInt(0);
            string gbl_SkipLogicActionCode = System.Convert.ToString("NA");
            double gbl_Pi = AsHelper.ToDouble(3.141592);
            int gbl_Two_INT = AsHelper.ToInt(2);

            //Product Check Constants
            string Enum_ProductCheck_InclRiders_Yes = System.Convert.ToString("01");
            string Enum_ProductCheck_InclRiders_No = System.Convert.ToString("02");
            string Enum_ProductCheck_WaiveMinPay_Yes = System.Convert.ToString("01");
            string Enum_ProductCheck_WaiveMinPay_No = System.Convert.ToString("03");
            string Enum_ProductCheck_PrintMatchingValuesOnly_Yes = System.Convert.ToString("01");
            // Code "12" also serves as the month-based selector: Execute compares it with
            // TriggerArrayMode to choose the month branch, and with TriggerMode to choose a run of
            // consecutive months.
            string Enum_ProductCheck_PrintMatchingValuesOnly_No = System.Convert.ToString("12");
            string Enum_ProductCheck_MaxPolicyYear_NA = System.Convert.ToString("99");

            //Product Check UL Output Constants
            string Enum_Format_Normal = System.Convert.ToString("T10");
            // Within the month branch these codes set the step in years: T10 and T10RPB give 10,
            // T15 gives 15, T20 gives 20 and T30 gives 30.
            string Enum_Format_Normal_RPB = System.Convert.ToString("T10RPB");
            string Enum_Format_UL_T15 = System.Convert.ToString("T15");
            string Enum_Format_UL_T20 = System.Convert.ToString("T20");
            string Enum_Format_UL_T30 = System.Convert.ToString("T30");

            string Enum_UL_MultiLife_01_OneLife = System.Convert.ToString("01");
            string Enum_UL_MultiLife_02_Second_Joint_Life = System.Convert.ToString("02");
            string Enum_UL_MultiLife_03_Third_Joint_Life = System.Convert.ToString("03");

            string Enum_UL_Product_Subtype_01_Universal_Life = System.Convert.ToString("01");
            string Enum_UL_Product_Subtype_03_OnePay_Universal_Life = System.Convert.ToString("03");
            string Enum_UL_Product_Subtype_02_Separate_Accumulation_Universal_Life = System.Convert.ToString("02");
            string Enum_UL_Product_Subtype_04_Indexed_Universal_Life = System.Convert.ToString("04");
            string Enum_UL_PremiumStructure_Default = System.Convert.ToString("00");


            // CONSTANTS

            int ACol_MTHDPOPSTART = AsHelper.ToInt(100);
            int ACol_DEATHBENP = AsHelper.ToInt(85);

            int ACol_TERMINATIONANCHORPOP = AsHelper.ToInt(70);
            int ACol_TERMINATIONANCHORAPP = AsHelper.ToInt(70);

            int ACol_PREMOVERREDUNPERCENT = AsHelper.ToInt(20);

            int ACol_MTHDPOPCOLLECTIONVALIDATOR = AsHelper.ToInt(55);
            int ACol_PRODCOLLECTIONVALIDATORAPP = AsHelper.ToInt(10);

            int ACol_SMCHARGEANY = AsHelper.ToInt(60);

            int ACol_PROD_MAXPOLICYYEAR = AsHelper.ToInt(60);
            int ACol_TR_MAXPOLICYYEAR = AsHelper.ToInt(70);
            int ACol_TR_MAXPOLICYYEAR__BR = AsHelper.ToInt(70);

            int ACol_PREMCOLLECTIONVALIDATOR = AsHelper.ToInt(25);

            int ACol_MODALPREMUM = AsHelper.ToInt(17);
            int ACol_PREMMODECODE = AsHelper.ToInt(18);
            int ACol_PREMIUMMODE = AsHelper.ToInt(16);

            int ACol_ANNIVSARY = AsHelper.ToInt(9);

            double gbl_MaxCOIMultiplier = AsHelper.ToDouble(1.035);
            double gbl_MonthlyGuaranteedIntRate = AsHelper.ToDouble(0.09);

            int ACol_TermMonths = AsHelper.ToInt(8);
            string ACol_CashValue = System.Convert.ToString("37");

            string Enum_ClientSetup_InsuredGender_Male = System.Convert.ToString("01");

            string Enum_ClientSetup_InsuredNonNSmoke = System.Convert.ToString("35");
            string Enum_ClientSetup_InsuredRating = System.Convert.ToString("20");
            string Enum_RateType_UWCLass = System.Convert.ToString("07");
            string Enum_UWCLASS_STDNS = System.Convert.ToString("00");
            string Enum_UWCLASS_P5NS = System.Convert.ToString("01");
            string Enum_UWCLASS_P4NS = System.Convert.ToString("02");

            string Enum_UWCLASS_STDS = System.Convert.ToString("00");
            string Enum_UWCLASS_P5S = System.Convert.ToString("01");
            string Enum_UWCLASS_P4S = System.Convert.ToString("02");

            string Enum_UWCLASS_STDBL = System.Convert.ToString("00");
            string Enum_UWCLASS_IND1BL = System.Convert.ToString("04");

            string Enum_ClientSetup_InsuredSmoker = System.Convert.ToString("71");
            string Enum_ClientSetup_InsuredAlbAsBBMI = System.Convert.ToString("34");


            string Enum_UWUnderwriteClass_NS_STD = System.Convert.ToString("01");
            string Enum_UWUnderwriteClass_NS_P5 = System.Convert.ToString("02");
            string Enum_UWUnderwriteClass_NS_P4 = System.Convert.ToString("03");
            string Enum_UWUnderwriteClass_NS_P3 = System.Convert.ToString("04");
            string Enum_UWUnderwriteClass_NS_IND1 = System.Convert.ToString("04");

            string Enum_UWUnderwriteClass_LossOfLicense_STD = System.Convert.ToString("22");
            string Enum_UWUnderwriteClass_LossOfLicense_P5 = System.Convert.ToString("34");
            string Enum_UWUnderwriteClass_LossOfLicense_P4 = System.Convert.ToString("75");
            string Enum_UWUnderwriteClass_LossOfLicense_P3 = System.Convert.ToString("76");
            string Enum_UWUnderwriteClass_LossOfLicense_IND1 = System.Convert.ToString("77");
            string Enum_UWUnderwriteClass_LossOfLicense_IND2 = System.Convert.ToString("78");

            string Enum_UWUnderwriteClass_LossOfLicense_NA = System.Convert.ToString("08");

            string Enum_UWUnderwriteClass_Smoker_STD = System.Convert.ToString("80");
            string Enum_UWUnderwriteClass_Smoker_P5 = System.Convert.ToString("71");

            double gbl_OutputFactor = AsHelper.ToDouble(100);


            string ipiLimPayToAgeColumnName_10 = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
            string ipiLimPayToAgeColumnName_15 = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
            string ipiLimPayToAgeColumnName_20 = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
            string ipiYRTAgeColumnName_100 = System.Convert.ToString("SLF_SSPPL_BASE_YRT100");


            string gblInputGet_PolProdCode = System.Convert.ToString("ANCHOR");
            double convPersToOutRates = AsHelper.ToDouble(100);

            // TriggerArrayMode matches only "01" here and "12" from
            // Enum_ProductCheck_PrintMatchingValuesOnly_No; any other value, including "02" and
            // "03", leaves localVar_End at 0, so the list comes back all zeros.
            string TriggerArrayMode_All = System.Convert.ToString("01");
            string TriggerArrayMode_BeginningOfMonth = System.Convert.ToString("02");
            string TriggerArrayMode_EndOfMonth = System.Convert.ToString("03");

            // TriggerMode "01" marks consecutive indices in the "01" branch and every twelfth
            // index in the "12" branch.
            string TriggerMode_EveryIllustrationMonth = System.Convert.ToString("01");
            string TriggerMode_EveryAnniversaryMonth = System.Convert.ToString("02");


            string ISSUEDATE_PLUS_TEN_DAY = System.Convert.ToString("1618");

            //END_FUNCTION_CONSTANTS

            //BEGIN_NON_MODIFIABLE_FUNCTION_INPUT_DECLARATIONS_BLOCK

            //END_NON_MODIFIABLE_FUNCTION_INPUT_DECLARATIONS_BLOCK

            //DECLARE_LOCAL_VARIABLES

            int localVar_TriggerIndex = gbl_Zero_INT;
            int localVar_Duration = gbl_Zero_INT;
            int localVar_Month = gbl_Zero_INT;
            int localVar_Start = gbl_Zero_INT;
            // localVar_End is the number of loop passes and localVar_Increment is the index step;
            // both stay 0 unless a branch sets them, and an End of 0 marks nothing.
            int localVar_End = gbl_Zero_INT;
            int localVar_M1 = gbl_Zero_INT;
            int localVar_M2 = gbl_Zero_INT;
            int localVar_TriggerArrayIndex = gbl_Zero_INT;
            int localVar_Increment = gbl_Zero_INT;
            int localVar_Month_Current_Mod12 = gbl_Zero_INT;
            int localVar_AnniversaryStartMonth_Mod12 = gbl_Zero_INT;

            //END_LOCAL_VARIABLE_DECLARATIONS

            //BEGIN_FUNCTION_BODY


            TriggerArray = new List<int?>(AsHelper.ToInt(TriggerArrayLenght));
            // Filling with zeros gives the list TriggerArrayLenght real elements; the capacity
            // alone adds none, and without them the indexer in the marking loop would throw.
            TriggerArray.AddRange(Enumerable.Repeat(element: (int?)gbl_Zero_INT, count: AsHelper.ToInt(TriggerArrayLenght)));
                             
            //Trigger Array By Duration
            if (TriggerArrayMode == TriggerArrayMode_All)
            {

                // In this branch the first index marked is the duration that AsHelper.DurationOf
                // reports from the illustration start to the trigger start.
                localVar_Duration = AsHelper.DurationOf(IllustrationStartDate, TriggerStartDate);
                localVar_M1 = AsHelper.DurationOf(TriggerEndDate, IllustrationStartDate);

                if (TriggerMode == TriggerMode_EveryIllustrationMonth)
                {
                    
                    // Marks Start + 1 consecutive indices from the first one: with a duration of 2
                    // and a year difference of 4, indices 2 to 6 are set.
                    localVar_Start = AsHelper.YearsDiffOf(TriggerStartDate, TriggerEndDate);
                    localVar_End = localVar_Start + 1;
                    localVar_Increment = 1;
                }

                // Both checks compare the same TriggerMode, and "01" differs from "12", so at most
                // one of them sets End and Increment.
                if (TriggerMode == Enum_ProductCheck_PrintMatchingValuesOnly_No)
                {
                    
                    localVar_M2 = AsHelper.MonthsDiffOf(TriggerStartDate, TriggerEndDate);
                    // Counts the whole years spanned by the month difference: 35 months gives (35
                    // + 1) / 12 = 3, so three consecutive indices are marked.
                    localVar_End = AsHelper.ToInteger(AsHelper.ToDecimal(localVar_M2 + 1) / 12d);
                    localVar_Increment = 1;
                }

                localVar_TriggerIndex = localVar_Duration;
                
            }


            //Trigger Array By Month
            if (TriggerArrayMode == Enum_ProductCheck_PrintMatchingValuesOnly_No)
            {

                localVar_AnniversaryStartMonth_Mod12 = AsHelper.MonthOf(IllustrationStartDate);
                // Months from the illustration start to the trigger start; this is the first index
                // marked in the month branch.
                localVar_Month_Current_Mod12 = AsHelper.MonthsDiffOf(IllustrationStartDate, TriggerStartDate);
                // Months from the illustration start to the trigger end, which bounds the
                // consecutive run when TriggerMode is "12".
                localVar_M1 = AsHelper.MonthsDiffOf(IllustrationStartDate, TriggerEndDate);

                if (TriggerMode == Enum_ProductCheck_PrintMatchingValuesOnly_No)
                {
                    
                    // Covers every month from trigger start to trigger end, both included: a start
                    // at month 3 and an end at month 14 give End = 14 - 3 + 1 = 12, marking
                    // indices 3 to 14.
                    localVar_End = localVar_M1 - localVar_Month_Current_Mod12 + 1;
                    localVar_Increment = 1;
                }

                // TriggerMode must be one of "01", "T10", "T10RPB", "T15", "T20" or "T30". Any
                // other value leaves localVar_Month at 0, and then no month is marked.
                if (TriggerMode != Enum_ProductCheck_PrintMatchingValuesOnly_No)
                {
                    if (TriggerMode == TriggerMode_EveryIllustrationMonth)
                    {
                        localVar_Month = 1;
                    }

                    if (TriggerMode == Enum_Format_Normal)
                    {
                        localVar_Month = 10;
                    }

                    if (TriggerMode == Enum_Format_Normal_RPB)
                    {
                        localVar_Month = 10;
                    }

                    if (TriggerMode == Enum_Format_UL_T15)
                    {
                        localVar_Month = 15;
                    }

                    if (TriggerMode == Enum_Format_UL_T20)
                    {
                        localVar_Month = 20;
                    }

                    if (TriggerMode == Enum_Format_UL_T30)
                    {
                        localVar_Month = 30;
                    }

                    localVar_Start = AsHelper.YearsDiffOf(TriggerStartDate, TriggerEndDate);
                    // Integer division counts how many steps of localVar_Month years fit into
                    // Start + 1 years: T10 with a year difference of 25 gives 26 / 10 = 2. The
                    // guard stops an unmatched code, which leaves the month at 0, from dividing by
                    // zero.
                    localVar_End = localVar_Month > 0 ? (localVar_Start + 1) / localVar_Month : 0;
                    // The step is turned into months, so T10 marks indices 120 apart and "01"
                    // marks one index every 12 months; with Start 25, T10 and a start at month 3,
                    // indices 3 and 123 are set.
                    localVar_Increment = 12 * localVar_Month;

                }

                localVar_TriggerIndex = localVar_Month_Current_Mod12;
                
            }

            //With localVar_End and localVar_Increment decided, add triggers
            localVar_TriggerArrayIndex = 0;
            // Runs localVar_End times whatever the index is, so a run that starts before the list
            // or steps past its end still uses up all its passes.
            for (; localVar_TriggerArrayIndex < localVar_End; localVar_TriggerArrayIndex++)
            {
                // Indices below 0, such as those from a trigger start before the illustration
                // start, and indices at or past TriggerArrayLenght are skipped rather than
                // written.
                if (localVar_TriggerIndex >= gbl_Zero_INT && localVar_TriggerIndex < TriggerArrayLenght)
                {
                    TriggerArray[localVar_TriggerIndex] = gbl_AplyIndm_Index_True;
                }

                // The index advances even on a skipped pass, so a run starting at -2 with step 1
                // and End 5 marks only indices 0 to 2.
                localVar_TriggerIndex = localVar_TriggerIndex + localVar_Increment;
            }

            

            // Returns the fixed code "NA" whatever the inputs; the computed flags reach the caller
            // only through TriggerArray.
            return gbl_SkipLogicActionCode;
        }
    }
}
