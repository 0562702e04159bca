/*
 * Adds a validation message code to the shared list kept in OutputArraysCollection under
 * "ValidationMessageIDArrayKey", unless the list already holds that code. Execute takes the list
 * from the dictionary, checks each entry for an exact match with ValidationCode, and switches a
 * yes/no flag to no when it finds one. Only if the flag is still yes does it append the code. The
 * list is then stored back under the same key and the same dictionary is returned, so repeated
 * calls with one code add it at most once. Reading, appending and storing all go through an
 * IAsHelper resolved once through Ninject.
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

    public static class Function_ULIllustrationTriggerValidation
    {
        /// <summary>
        /// Shared helper resolved once from the Ninject kernel when the class is first used; every
        /// call reads, appends and stores the message list through it.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        //END_NON_MODIFIABLE_CLASS_HEADER_BLOCK



        ///<summary>Function_ULIllustrationTriggerValidation() </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> OutputArraysCollection, string ValidationCode)
        {
            // The constant table below is rebuilt as locals on every call and matches the one in
            // Function_CreateTriggerArray.
            double gbl_BigValue = AsHelper.ToDouble(999999999999);
            int gbl_One = AsHelper.ToInt(1);
            double gbl_ONE = AsHelper.ToDouble(1);
            double gbl_ZERO = AsHelper.ToDouble(0);
            // Zero sizes the placeholder list and is the length test for the scan: a list of
            // length 0 skips it.
            int gbl_Zero_INT = AsHelper.ToInt(0);
            int gbl_MinusOne = AsHelper.ToInt(-1);
            double gbl_MinusOne_DBL = AsHelper.ToDouble(-1.000);
            string gbl_Target_CHECKED = System.Convert.ToString("CHECKED");
            string gbl_Target_UNCHECKED = System.Convert.ToString("UNCHECKED");
            bool gbl_Boolean_True = AsHelper.ToBool(true);
            bool gbl_Boolean_False = AsHelper.ToBool(false);
            // gbl_YES ("01") is the starting value of the add-or-skip flag, and the code is
            // appended only while the flag still equals it.
            string gbl_YES = System.Convert.ToString("01");
            // gbl_NO ("00") replaces the flag once a matching entry is found, which blocks the
            // append.
            string gbl_NO = System.Convert.ToString("00");
            int gbl_AplyIndm_Index_True = AsHelper.ToInt(1);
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
            string Enum_ProductCheck_PrintMatchingValuesOnly_No = System.Convert.ToString("12");
            string Enum_ProductCheck_MaxPolicyYear_NA = System.Convert.ToString("99");

            //Product Check UL Output Constants
            string Enum_Format_Normal = System.Convert.ToString("T10");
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

            string TriggerArrayMode_All = System.Convert.ToString("01");
            string TriggerArrayMode_BeginningOfMonth = System.Convert.ToString("02");
            string TriggerArrayMode_EndOfMonth = System.Convert.ToString("03");

            string TriggerMode_EveryIllustrationMonth = System.Convert.ToString("01");
            string TriggerMode_EveryAnniversaryMonth = System.Convert.ToString("02");


            string ISSUEDATE_PLUS_TEN_DAY = System.Convert.ToString("1618");

            //END_FUNCTION_CONSTANTS

            //BEGIN_NON_MODIFIABLE_FUNCTION_INPUT_DECLARATIONS_BLOCK

            //END_NON_MODIFIABLE_FUNCTION_INPUT_DECLARATIONS_BLOCK

            //DECLARE_LOCAL_VARIABLES

            string localVar_SkipLogicActionCode = gbl_YES;
            // Starts as an empty placeholder; right after the declarations it is replaced by the
            // object stored under "ValidationMessageIDArrayKey", which the cast requires to be a
            // List<string>.
            List<string> localVar_ProductCheckMessageIDArray = new List<string>(AsHelper.ToInt(gbl_Zero_INT));
            localVar_ProductCheckMessageIDArray.AddRange(Enumerable.Repeat(element: System.Convert.ToString(""), count: AsHelper.ToInt(gbl_Zero_INT)));
            // The length is taken once, before any append, so the scan covers only the entries
            // present when Execute is called.
            int localVar_Length_localVar_ProductCheckMessageIDArray = gbl_Zero_INT;
            int localVar_ProductCheckMessageIDArray_Index = gbl_Zero_INT;
            // Loop counter; its value is copied into localVar_ProductCheckMessageIDArray_Index for
            // each lookup, so both hold the same position.
            int localVar_Index_ProductCheckMsgIDToAddOperation = gbl_Zero_INT;
            // Holds the current entry as a string for comparison with ValidationCode.
            string localVar_CheckMessageID_Operation = string.Empty;

            //END_LOCAL_VARIABLE_DECLARATIONS

            //SETTING_DEFAULT_VALUES_FOR_LOCAL_VARIABLES_DEFINED_AS_LIST_COLLECTIONS

            //EXTRACT OUTPUT ARRAY FROM OutputArraysCollection HASHTABLE
            localVar_ProductCheckMessageIDArray = (List<string>)AsHelper.ItemAtIndex(OutputArraysCollection, "ValidationMessageIDArrayKey");

            //BEGIN_FUNCTION_BODY


            localVar_Length_localVar_ProductCheckMessageIDArray = localVar_ProductCheckMessageIDArray.Count();


            // An empty list skips the scan and leaves the flag at "01", so the code is appended:
            // an empty list with ValidationCode "X" ends as ["X"].
            if (localVar_Length_localVar_ProductCheckMessageIDArray > gbl_Zero_INT)
            {
                localVar_Index_ProductCheckMsgIDToAddOperation = 0;
                // The scan has no early exit and the flag only moves from "01" to "00", so the
                // result depends only on whether any entry matches, not on where it is or how
                // often it appears.
                for (; localVar_Index_ProductCheckMsgIDToAddOperation < localVar_Length_localVar_ProductCheckMessageIDArray; localVar_Index_ProductCheckMsgIDToAddOperation++)
                {
                    localVar_ProductCheckMessageIDArray_Index = localVar_Index_ProductCheckMsgIDToAddOperation;
                    // Each entry is fetched by position through AsHelper.ItemAtIndex, with the
                    // list passed as a non-generic IList, and is then converted to a string.
                    localVar_CheckMessageID_Operation = System.Convert.ToString(AsHelper.ItemAtIndex((System.Collections.IList)localVar_ProductCheckMessageIDArray, localVar_ProductCheckMessageIDArray_Index));
                    // String == compares ordinally and is case-sensitive, so "ab" does not match
                    // "AB", and both can end up in the list.
                    if (localVar_CheckMessageID_Operation == ValidationCode)
                    {
                        // Once set to "00", the flag is not changed back by any later pass of the
                        // loop.
                        localVar_SkipLogicActionCode = gbl_NO;
                    }
                }
            }
            

            // Example: with the list ["A", "B"], code "B" leaves it unchanged, while code "C"
            // turns it into ["A", "B", "C"].
            if (localVar_SkipLogicActionCode == gbl_YES)
            {
                // AppendTo takes the list by ref, so afterwards the local may refer to a different
                // list object; the write-back below stores whichever list the local now holds.
                AsHelper.AppendTo(ref localVar_ProductCheckMessageIDArray, ValidationCode);
            }

            // Stores the list under the same key it was read from, so the dictionary holds the
            // appended list even if AppendTo replaced the object; the same dictionary instance is
            // then returned to the caller.
            AsHelper.CollectionSetValue(OutputArraysCollection, "ValidationMessageIDArrayKey", localVar_ProductCheckMessageIDArray);

            //END_FUNCTION_BODY

            return OutputArraysCollection;
        }
    }
}
