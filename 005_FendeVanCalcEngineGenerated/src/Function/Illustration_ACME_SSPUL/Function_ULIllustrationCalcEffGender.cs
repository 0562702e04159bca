/*
 * Picks a segment's gender code: with exactly one role it returns that role's RoleGender_ value
 * from RolesDataCollection, and in every other case it returns "01".
 */
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Rate;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationCalcEffGender
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static string Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, List<System.String> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection)
        {
            double maxMortRate = AsHelper.ToDouble((System.Int64)999999999999);
            int unchecked_params_count = AsHelper.ToInt(1);
            double unit = AsHelper.ToDouble((System.Int32)(1));
            double zero = AsHelper.ToDouble((System.Int32)(0));
            int zero_int = AsHelper.ToInt(0);
            int negone = AsHelper.ToInt((-1));
            double negone_dbl = AsHelper.ToDouble((-1));
            System.String checked_str = System.Convert.ToString("CHECKED");
            System.String unchecked_str = System.Convert.ToString("UNCHECKED");
            bool checked_bln = AsHelper.ToBool(true);
            bool unchecked_bln = AsHelper.ToBool(false);
            System.String joint01 = System.Convert.ToString("01");
            System.String single00 = System.Convert.ToString("00");
            int one = AsHelper.ToInt(1);
            int zero1 = AsHelper.ToInt(0);
            System.String na = System.Convert.ToString("NA");
            double pi_str = AsHelper.ToDouble((System.Decimal)(3.141592));
            int two = AsHelper.ToInt(2);
            // The default "01" is what zero roles return, since neither branch below changes it.
            System.String retMortalityWithDefault = System.Convert.ToString("01");
            int roleCount = SegmentRolesGUIDArray.Count;
            // With several roles the value is set to the same "01", so such segments never report
            // a role's gender.
            if (roleCount > one)
            {
                retMortalityWithDefault = System.Convert.ToString("01");
            }
            // The loop inside runs exactly once, so the sole role's gender is returned as a
            // string.
            if (roleCount == one)
            {
                for (int index1 = 0; index1 < roleCount; index1++)
                {
                    int i = index1;
                    System.String SegmentRoleKey = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, i));
                    System.String roleGenderKey = "RoleGender_" + SegmentRoleKey;
                    // The role's GUID is joined to the RoleGender_ prefix to form the lookup key.
                    retMortalityWithDefault = System.Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, roleGenderKey));
                }
            }
            return retMortalityWithDefault;
        }
    }
}
