/*
 * Chooses the gender code for a segment from the number of roles on it. A single role takes the
 * value stored for that role in RolesDataCollection, while zero roles or several roles give the
 * fixed code "01".
 */
using System;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    public static class Function_CIIIllustrationCalcEffGender
    {

        /// <summary>
        /// The helper is resolved once from the Ninject kernel when the class is first used, and
        /// every call shares it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// SegmentRolesGUIDArray must not be null, because its Count is read directly. For a
        /// single-role segment the roles collection needs an entry under "RoleGender_" followed by
        /// that role's GUID text.
        /// </summary>
        public static string Execute(IllustrationContext illusCtx, List<string>SegmentRolesGUIDArray,
            Dictionary<string, object> RolesDataCollection)
        {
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
            //**********************Declare local variables
            string str_Gender= string.Empty;

            int  int_RolesCount= 0;
            int int_I = 0;
            string str_RoleGUID = string.Empty;
            string str_GenderDictKey = string.Empty;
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
            bln_UNCHECKED = AsHelper.ToBool(false);
            str_01 = System.Convert.ToString("01");
            str_Zero_Zero = System.Convert.ToString("00");
            int_1 = AsHelper.ToInt(1);
            int_0 = AsHelper.ToInt(0);
            str_NA = System.Convert.ToString("NA");
            dbl_3_141592 = AsHelper.ToDouble(3.141592);
            int_2 = AsHelper.ToInt(2);

            // This default is returned for an empty role list. The multi-role branch sets the same
            // code, so only the single-role branch can change the result.
            str_Gender = System.Convert.ToString("01");

                //**** BEGIN Calculation: Gender
                //**** Determine Gender for proper mortality rates

                int_RolesCount = SegmentRolesGUIDArray.Count;

                //set to male if more than 1 role
                if ( int_RolesCount > int_One)
                {
                    //Male/male joint case
                    str_Gender = System.Convert.ToString("01");
                }

                //use the role's own gender if there is exactly 1 role
                if ( int_RolesCount == int_One)
                {

                    // The loop runs exactly once, because this branch is entered only when the
                    // count is 1, and the value fetched on that pass is the one returned.
                    for (int_I = 0; int_I < int_RolesCount; int_I++)
                    {

                        // The GUID is turned into text so it can be joined into the lookup key.
                        str_RoleGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, int_I));

                        //Dictionary, then, is "RoleGender_TempRoleGUID"
                        str_GenderDictKey = "RoleGender_" + str_RoleGUID;

                        //Attempt to pull from Roo collection based on Gender dict key
                        str_Gender = System.Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, str_GenderDictKey));
        
                    }
        
                }

                // The value is passed through Convert.ToString, so whatever the roles collection
                // stores comes back as text.
                return str_Gender;

                //**** END Calculation: Gender

        }




    }

}
