/*
 * Picks a segment's effective gender: with exactly one role it returns that role's RoleGender_
 * entry from RolesDataCollection; with any other count, including none, it returns "01".
 */
using FendeVan.Engine.Library.Helpers.Interface;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using FendeVan.Engine.Library.Helpers;
    
    public static class Function_ULIllustrationCalcEffGender
    {
        private static readonly IAsHelper AsHelper = global::Ninject.ResolutionExtensions.Get<IAsHelper>((global::Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());

        public static string Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, List<String> SegmentRolesGUIDArray, Dictionary<String,Object> RolesDataCollection)
        {
            int singleRole = AsHelper.ToInt(1);
            // This default survives for every role count other than one, and the multi-role branch
            // assigns the same code.
            string effectiveGender = System.Convert.ToString("01");
            int roleCount = SegmentRolesGUIDArray.Count;
            if (roleCount > singleRole)
            {
                effectiveGender = System.Convert.ToString("01");
            }
            if (roleCount == singleRole)
            {
                // With a count of one, this runs once and reads the gender by the role's GUID.
                for (int roleIndex = 0; roleIndex < roleCount; roleIndex++)
                {
                    string segmentRoleGUID = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)SegmentRolesGUIDArray, roleIndex));
                    string roleGenderKey = "RoleGender_" + segmentRoleGUID;
                    effectiveGender = System.Convert.ToString((object)AsHelper.ItemAtIndex(RolesDataCollection, roleGenderKey));
                }
            }
            return effectiveGender;
        }
    }
}
