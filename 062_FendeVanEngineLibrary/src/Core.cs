/*
 * Each public method reads one named field of the context's plan through IPlanTool and returns it
 * as text, all by way of GetPlanText.
 */
using System;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;

namespace FendeVan.Engine.Library
{
    /// <summary>
    /// Plan facts of the context's policy, read through the plan tool, for messages of generated
    /// code.
    /// </summary>
    public static class Core
    {
        public static string GetPlanName(IllustrationContext illusCtx)
        {
            return GetPlanText(illusCtx, "PlanName");
        }

        public static string GetPolicyType(IllustrationContext illusCtx)
        {
            return GetPlanText(illusCtx, "PolicyType");
        }

        public static string GetPlanCode(IllustrationContext illusCtx)
        {
            return GetPlanText(illusCtx, "PlanCode");
        }

        private static string GetPlanText(IllustrationContext illusCtx, string fieldName)
        {
            // The plan tool is resolved from the kernel again on every call rather than kept in a
            // field, so the binding in force at that moment is used.
            return Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPlanTool>().GetPlanField(illusCtx, fieldName));
        }
    }
}
