/*
 * Returns the issue age for a segment by reading the age stored for its first role. Execute builds
 * the key "RoleIssueAge_" plus the GUID at index 0 of the segment's role list, looks that key up
 * in RolesDataCollection and converts the result to an int. Roles after the first do not affect
 * the result, so a multi-role segment uses its first role's age.
 */
using System;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    public static class Function_CIIIllustrationCalcEffIssueAge
    {
        //NOTE TO CALC WRITERS - The only line we really care about here is the function for the EffIssueAge

        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();


        /// <summary>
        /// The returned age comes only from the roles collection, and the stored entry must be
        /// convertible through AsHelper.ToInt. For example, if the first GUID in the role list is G
        /// and the roles collection holds RoleIssueAge_G = 45, the method returns 45.
        /// </summary>
        public static int Execute(IllustrationContext illusCtx, List<string>SegmentRolesGUIDArray,
            Dictionary<string, object> RolesDataCollection, DateTime? IllustrationEffectiveDate)
        {
            //**********************Declare local variables

            double dbl_999999999999 = 0;
            int int_One = 0;
            double dbl_one = 0;
            double dbl_Zero = 0;
            int int_Zero = 0;
            int int_neg_one = 0;
            double dbl_neg_one = 0;
            string str_CHECKED = string.Empty;
            string str_UNCHECKED = string.Empty;
            bool bln_CHECKED = false;
            bool bln_UNCHECKED = false;
            string str_01 = string.Empty;
            string str_Zero_Zero = string.Empty;
            int int_1 = 0;
            int int_0 = 0;
            string str_NA = string.Empty;
            double dbl_3_141592 = 0;
            int int_2 = 0;

            string str_01_a = string.Empty;
            string str_03 = string.Empty;
            string str_01_b = string.Empty;
            string str_12 = string.Empty;
            string str_99 = string.Empty;
            string str_01_c = string.Empty;
            string str_02 = string.Empty;
            string str_03_b = string.Empty;
            string str_01_d = string.Empty;
            string str_03_c = string.Empty;
            string str_02_b = string.Empty;
            string str_04 = string.Empty;
            string str_00 = string.Empty;
            int int_100 = 0;
            int int_65 = 0;
            int int_60 = 0;
            int int_60_b = 0;
            int int_70 = 0;
            int int_70_b = 0;
            int int_25 = 0;
            int int_17 = 0;
            int int_18 = 0;
            int int_16 = 0;
            double dbl_0_09 = 0;
            double dbl_12 = 0;
            string str_37 = string.Empty;
            string str_01_e = string.Empty;
            string str_35 = string.Empty;
            string str_20 = string.Empty;
            string str_07 = string.Empty;
            string str_00_b = string.Empty;
            string str_01_f = string.Empty;
            string str_02_c = string.Empty;
            string str_00_c = string.Empty;
            string str_01_g = string.Empty;
            string str_02_d = string.Empty;
            string str_50_00 = string.Empty;
            string str_100_00 = string.Empty;
            string str_250_00 = string.Empty;
            string str_500_00 = string.Empty;
            string str_04_b = string.Empty;
            string str_76 = string.Empty;
            string str_77 = string.Empty;
            string str_71 = string.Empty;
            string str_69 = string.Empty;
            string str_72 = string.Empty;
            string str_01_h = string.Empty;
            string str_02_e = string.Empty;
            string str_03_d = string.Empty;
            string str_01_i = string.Empty;
            string str_02_f = string.Empty;
            double dbl_50000_a = 0;
            double dbl_50000_b = 0;
            double dbl_50000 = 0;
            double dbl_100000 = 0;
            double dbl_250000 = 0;
            double dbl_500000 = 0;
            double dbl_50000_c = 0;
            double dbl_100000_b = 0;
            int int_6 = 0;
            int int_4 = 0;
            string str_SELDEVEX_T10_LIFEPAY = string.Empty;
            string str_SELDEVEX_T75_LIFEPAY = string.Empty;
            string str_SELDEVEX_T100_LIFEPAY = string.Empty;
            string str_SELDEVEX_T75_LIMPAY15 = string.Empty;
            string str_SELDEVEX_T100_LIMPAY10 = string.Empty;
            string str_SELDEVEX_T100_LIMPAY15 = string.Empty;
            double dbl_neg_three = 0;
            double dbl_neg_two = 0;

            string str_RoleGUID = string.Empty;
            string str_RoleAgeDictKey = string.Empty;
            int int_TempRoleAge = 0;
            int int_EffIssueAge = 0;

            //**********************Initialize local variables

            dbl_999999999999 = AsHelper.ToDouble(999999999999);
            int_One = AsHelper.ToInt(1);
            dbl_one = AsHelper.ToDouble(1);
            dbl_Zero = AsHelper.ToDouble(0);
            int_Zero = AsHelper.ToInt(0);
            int_neg_one = AsHelper.ToInt(-1);
            dbl_neg_one = AsHelper.ToDouble(-1.0);
            str_CHECKED = System.Convert.ToString("CHECKED");
            str_UNCHECKED = System.Convert.ToString("UNCHECKED");
            bln_CHECKED = AsHelper.ToBool(true);
            bln_UNCHECKED  = AsHelper.ToBool(false);
            str_01 = System.Convert.ToString("01");
            str_Zero_Zero = System.Convert.ToString("00");
            int_1 = AsHelper.ToInt(1);
            int_0 = AsHelper.ToInt(0);
            str_NA = System.Convert.ToString("NA");
            dbl_3_141592 = AsHelper.ToDouble(3.141592);
            int_2 = AsHelper.ToInt(2);

            str_01_a = System.Convert.ToString("01");
            str_03 = System.Convert.ToString("03");
            str_01_b = System.Convert.ToString("01");
            str_12 = System.Convert.ToString("12");
            str_99 = System.Convert.ToString("99");
            str_01_c = System.Convert.ToString("01");
            str_02 = System.Convert.ToString("02");
            str_03_b = System.Convert.ToString("03");
            str_01_d = System.Convert.ToString("01");
            str_03_c = System.Convert.ToString("03");
            str_02_b = System.Convert.ToString("02");
            str_04 = System.Convert.ToString("04");
            str_00 = System.Convert.ToString("00");
            int_100 = AsHelper.ToInt(100);
            int_65 = AsHelper.ToInt(65);
            int_60 = AsHelper.ToInt(60);
            int_60_b = AsHelper.ToInt(60);
            int_70 = AsHelper.ToInt(70);
            int_70_b = AsHelper.ToInt(70);
            int_25 = AsHelper.ToInt(25);
            int_17 = AsHelper.ToInt(17);
            int_18 = AsHelper.ToInt(18);
            int_16 = AsHelper.ToInt(16);
            dbl_0_09 = AsHelper.ToDouble(0.09);
            dbl_12 = AsHelper.ToDouble(12.0);
            str_37 = System.Convert.ToString("37");
            str_01_e = System.Convert.ToString("01");
            str_35 = System.Convert.ToString("35");
            str_20 = System.Convert.ToString("20");
            str_07 = System.Convert.ToString("07");
            str_00_b = System.Convert.ToString("00");
            str_01_f = System.Convert.ToString("01");
            str_02_c = System.Convert.ToString("02");
            str_00_c = System.Convert.ToString("00");
            str_01_g = System.Convert.ToString("01");
            str_02_d = System.Convert.ToString("02");
            str_50_00 = System.Convert.ToString("01");
            str_100_00 = System.Convert.ToString("02");
            str_250_00 = System.Convert.ToString("03");
            str_500_00 = System.Convert.ToString("04");
            str_04_b = System.Convert.ToString("04");
            str_76 = System.Convert.ToString("76");
            str_77 = System.Convert.ToString("77");
            str_71 = System.Convert.ToString("71");
            str_69 = System.Convert.ToString("69");
            str_72 = System.Convert.ToString("72");
            str_01_h = System.Convert.ToString("01");
            str_02_e = System.Convert.ToString("02");
            str_03_d = System.Convert.ToString("03");
            str_01_i = System.Convert.ToString("01");
            str_02_f = System.Convert.ToString("02");
            dbl_50000_a = AsHelper.ToDouble(50000);
            dbl_50000_b = AsHelper.ToDouble(50000);
            dbl_50000 = AsHelper.ToDouble(50000);
            dbl_100000 = AsHelper.ToDouble(100000);
            dbl_250000 = AsHelper.ToDouble(250000);
            dbl_500000 = AsHelper.ToDouble(500000);
            dbl_50000_c = AsHelper.ToDouble(50000);
            dbl_100000_b = AsHelper.ToDouble(100000);
            int_6 = AsHelper.ToInt(6);
            int_4 = AsHelper.ToInt(4);
            str_SELDEVEX_T10_LIFEPAY = System.Convert.ToString("SELDEVEX_CII_T10_LIFEPAY");
            str_SELDEVEX_T75_LIFEPAY = System.Convert.ToString("SELDEVEX_CII_T75_LIFEPAY");
            str_SELDEVEX_T100_LIFEPAY = System.Convert.ToString("SELDEVEX_CII_T100_LIFEPAY");
            str_SELDEVEX_T75_LIMPAY15 = System.Convert.ToString("SELDEVEX_CII_T75_LIMPAY15");
            str_SELDEVEX_T100_LIMPAY10 = System.Convert.ToString("SELDEVEX_CII_T100_LIMPAY10");
            str_SELDEVEX_T100_LIMPAY15 = System.Convert.ToString("SELDEVEX_CII_T100_LIMPAY15");
            dbl_neg_three = AsHelper.ToDouble(-3);
            dbl_neg_two = AsHelper.ToDouble(-2);

            // Index 0 is read however many roles the segment has. The GUID is converted to text so
            // it can be joined into the lookup key.
            str_RoleGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, 0));
            //Needs to be idx 0
            //Dictionary, then, is "RoleIssueAge_TempRoleGUID"
            str_RoleAgeDictKey = "RoleIssueAge_" + str_RoleGUID;
            //TempRoleAge will be used from here forward
            int_TempRoleAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, str_RoleAgeDictKey));

            // The effective issue age equals the first role's stored age, and no further
            // adjustment is made before it is returned.
            int_EffIssueAge = int_TempRoleAge;

            // The returned value is the integer produced by AsHelper.ToInt from the roles
            // collection entry.
            return int_EffIssueAge;

        }


    }




}
