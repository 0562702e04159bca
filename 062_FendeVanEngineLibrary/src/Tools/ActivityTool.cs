/*
 * Reads and updates the first activity of the context's policy: its transaction GUID, any field by
 * name, and a missing effective date. Every method uses Activities[0] only, so the policy must
 * hold at least one activity.
 */
using System;
using System.Linq;
using System.Reflection;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Tools.Interface;

namespace FendeVan.Engine.Library.Tools
{
    public class ActivityTool : IActivityTool
    {
        public string GetTransactionGuid(IllustrationContext ctx) {
            ActivityDcl activity = ctx.Policy.Activities[0];
            return activity.TransactionGuid;
        }

        public object GetActivityField(IllustrationContext ctx, string fieldName)
        {
            ActivityDcl activity = ctx.Policy.Activities[0];
            //We try to access Dcl property first
            PropertyInfo property = activity.GetType().GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property != null)
            {
                // We get stronly typed property here
                return property.GetValue(@activity, null); 
            }
            else {
                // If not found then we get value from dictionnary using string key.
                var fieldPrimaryKey = new ActivityFieldPk() { FieldName = fieldName, ActivityGuid = activity.ActivityGuid};
                // The fallback key pairs the field name, with its case as given, and the
                // activity's GUID.
                return activity.Fields[fieldPrimaryKey].FieldValue;
            }
        }

        public void SetActivityEffectiveDateIfMissing(IllustrationContext ctx) {
            ActivityDcl activity = ctx.Policy.Activities[0];
            // An existing date is kept. A missing one becomes DateTime.Today, which is local
            // midnight.
            if (!activity.EffectiveDate.HasValue) {
                activity.EffectiveDate = DateTime.Today;
            }
        }
    }
}
