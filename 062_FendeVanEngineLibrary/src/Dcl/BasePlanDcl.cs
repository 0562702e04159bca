/*
 * Carries a plan's identity, effective date, company and named fields.
 */
using System;
using System.Collections.Generic;

namespace FendeVan.Engine.Library.Dcl
{
    public class BasePlanDcl
    {
        public string PlanGuid { get; set; }
        public DateTime EffectiveDate { get; set; }
        public string CompanyGuid { get; set; }
        public string PlanName { get; set; }

        /// <summary>
        /// PlanDcl.BuildFromSQLObject never fills this, so it stays null there.
        /// </summary>
        public Dictionary<String,PlanFieldDcl> Fields { get; set; }
    }
}
