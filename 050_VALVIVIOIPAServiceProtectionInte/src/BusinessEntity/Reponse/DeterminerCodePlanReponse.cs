/*
 * Holds a plan code whose underscore-separated parts are exposed as two read-only views;
 * ShortNameInfo is a separate record of plan code, scale and validity dates.
 */
using System;
using System.Linq;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class ShortNameInfo
    {
        public string CodeDePlan { get; set; }
        public string Bareme { get; set; }
        public DateTime DateEffective { get; set; }
        public DateTime DateExpiration { get; set; }
    }

    public class DeterminerCodePlanReponse
    {
        public string CodePlan { get; set; }
        public string CodePlanSansBareme
        {
            get
            {
                // "P1_A" gives "P1"; a code with no underscore comes back whole, and a null
                // CodePlan throws.
                return this.CodePlan.Split('_').First();
            }
        }
        public string Bareme
        {
            get
            {
                // Last segment: "P1_X_A" gives "A", so a middle segment appears in neither view.
                return this.CodePlan.Split('_').Last();
            }
        }
    }
}
