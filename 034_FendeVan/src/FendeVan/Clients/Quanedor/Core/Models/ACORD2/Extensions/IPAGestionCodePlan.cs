/*
 * Pairs a plan-code management method with its list of IPACodePlanDef entries; the constructor
 * creates both, so a new instance has no null members.
 */
using FendeVan.Core.Models.Common;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    public class IPAGestionCodePlan
    {
        public IPAGestionCodePlan()
        {
            IPAMethodeGestionCodePlan = new AttributeValueItem();
            IPAListeCodePlan = new List<IPACodePlanDef>();
        }

        public AttributeValueItem IPAMethodeGestionCodePlan { get; set; }

        public List<IPACodePlanDef> IPAListeCodePlan { get; set; }
    }
}
