/*
 * Pairs a plan code with a Bareme value.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity
{
    public class InfoCodePlan: IInfoCodePlan
    {
        public string CodePlan { get; set; }
        public string Bareme { get; set; }
        /// <summary>
        /// Visible only through the interface; joins both with an underscore, so "A1" and "B" give
        /// "A1_B", and a null part becomes empty.
        /// </summary>
        string VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IInfoCodePlan.CodePlanFormatte => CodePlan + "_" + Bareme;
    }
}
