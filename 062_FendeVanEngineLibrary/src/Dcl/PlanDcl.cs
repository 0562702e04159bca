/*
 * Turns a database row, given as a column-name-to-value dictionary, into a PlanDcl. It also reads
 * any public property back by its name through reflection.
 */
using System.Collections.Generic;
using System.Reflection;

namespace FendeVan.Engine.Library.Dcl
{
    public class PlanDcl : BasePlanDcl
    {
        /// <summary>
        /// Reads a public instance property by its exact, case-sensitive name, not from the Fields
        /// dictionary. For example, "PlanName" returns PlanName. An unknown name makes GetProperty
        /// return null, so the call throws NullReferenceException.
        /// </summary>
        public object GetField(string fieldName)
        {
            return this.GetType().GetProperty(fieldName).GetValue(this, null);
        }

        internal static PlanDcl BuildFromSQLObject(Dictionary<string, object> row)
        {
            var result = new PlanDcl();
            foreach (var pair in row)
            {
                // Keys must match exactly, case included. Any other column is ignored.
                switch (pair.Key)
                {
                    case "PlanGUID":
                        // A null value in the row throws NullReferenceException at ToString.
                        result.PlanGuid = pair.Value.ToString();
                        break;
                    case "FundName":
                        // The FundName column is what fills PlanName.
                        result.PlanName = pair.Value.ToString();
                        break;
                    case "COMPANYGUID":
                        result.CompanyGuid = pair.Value.ToString();
                        break;
                }
            }

            return result;
        }
    }
}
