/*
 * Looks up plan attributes for a context's policy, loading each plan once from the AsPlan and
 * AsPlanField tables and keeping it in an in-memory cache keyed by plan GUID. GetPlanField first
 * matches a public PlanDcl property by name, ignoring case, and only then reads Fields, so a field
 * row named like a property is never returned. LoadPlan reads the plan row and then calls
 * LoadPlanFields on a second connection to attach the field rows. The cache has no expiry, so
 * table changes are not seen by an instance that has already loaded the plan.
 */
using FendeVan.Engine.Library.Tools.Interface;
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers.Interface;
using System.Reflection;
using System.Data.SqlClient;

namespace FendeVan.Engine.Library.Tools
{
    public class PlanTool : IPlanTool
    {
        private readonly ISqlHelper sqlHelper;
        /// <summary>
        /// Keys use the default case-sensitive string comparer, so GUIDs that differ only in letter
        /// case are loaded and cached separately.
        /// </summary>
        Dictionary<String, PlanDcl> Cache { get; set; }

        public PlanTool(ISqlHelper sqlHelper)
        {
            this.sqlHelper = sqlHelper;
            Cache = new Dictionary<string, PlanDcl>();
        }

        public object GetPlanField(IllustrationContext ctx, string fieldName)
        {
            // ctx.Policy must be set; its PlanGuid selects the cached or freshly loaded plan.
            var planDcl = GetPlan(ctx.Policy.PlanGuid);
            var pi = planDcl.GetType().GetProperty(
                fieldName,
                BindingFlags.Public
                    | BindingFlags.Instance
                    | BindingFlags.IgnoreCase);
            // Fields is looked up case-sensitively, unlike the property match, and a name found in
            // neither place makes the indexer throw KeyNotFoundException.
            if (pi != null)
                return pi.GetValue(planDcl, null);
            else
                return planDcl.Fields[fieldName].FieldValue;
        }

        PlanDcl GetPlan(String planGuid)
        {
            PlanDcl planDcl;
            // Only successful loads reach the cache: LoadPlan throws for an unknown GUID, so a
            // failed lookup runs the query again on the next call. A null GUID never gets past
            // here, since TryGetValue throws on a null key.
            if (Cache.TryGetValue(planGuid, out planDcl))
                return planDcl;
            planDcl = LoadPlan(planGuid);
            Cache[planGuid] = planDcl;
            return planDcl;
        }

        PlanDcl LoadPlan(string planGuid)
        {
            PlanDcl planDcl = null;
            // Each load opens its own connection from sqlHelper's connection string and disposes
            // it when the using block ends.
            using (var conn = new SqlConnection(sqlHelper.GetConnectionString()))
            {
                conn.Open();
                var sql = "SELECT CompanyGuid, PlanName, EffectiveDate FROM AsPlan where PlanGuid = @PlanGuid";
                using (var cmd = new SqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@PlanGuid", (object)planGuid ?? DBNull.Value);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read; any other row with the same
                        // PlanGuid is ignored.
                        if (reader.Read())
                        {
                            // EffectiveDate is turned into text and parsed back in the current
                            // culture; a NULL column gives an empty string, and DateTime.Parse
                            // then throws FormatException. A NULL CompanyGuid or PlanName becomes
                            // an empty string.
                            planDcl = new PlanDcl
                            {
                                PlanGuid = planGuid,
                                CompanyGuid = reader["CompanyGuid"].ToString(),
                                EffectiveDate = DateTime.Parse(reader["EffectiveDate"].ToString()),
                                PlanName = reader["PlanName"].ToString()
                            };
                            // Field rows load while this reader is still open, on a separate
                            // connection, so the plan is returned with Fields filled.
                            LoadPlanFields(planDcl);
                        }
                    }
                }
            }
            if (planDcl == null)
                throw new ArgumentException(String.Format("Could not load plan with PlanGuid='{0}'", planGuid));
            return planDcl;
        }

        void LoadPlanFields(PlanDcl planDcl)
        {
            var fields = new Dictionary<String, PlanFieldDcl>();
            using (var conn = new SqlConnection(sqlHelper.GetConnectionString()))
            {
                conn.Open();
                var sql = "SELECT FieldName, FieldTypeCode, DateValue, TextValue, IntValue, FloatValue FROM AsPlanField where PlanGuid = @PlanGuid";
                using (var cmd = new SqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@PlanGuid", (object)planDcl.PlanGuid ?? DBNull.Value);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var planFieldDcl = new PlanFieldDcl
                            {
                                PlanGuid = planDcl.PlanGuid,
                                FieldName = reader["FieldName"].ToString(),
                                FieldTypeCode = reader["FieldTypeCode"].ToString()
                            };
                            switch (planFieldDcl.FieldTypeCode)
                            {
                                case "01":
                                    planFieldDcl.FieldValue = reader["DateValue"];
                                    break;
                                case "02":
                                    planFieldDcl.FieldValue = reader["TextValue"];
                                    break;
                                case "03":
                                    planFieldDcl.FieldValue = reader["IntValue"];
                                    break;
                                case "04":
                                    planFieldDcl.FieldValue = Convert.ToDouble(reader["FloatValue"]);
                                    break;
                            }
                            // Add throws ArgumentException on a repeated FieldName, so duplicate
                            // field rows for one plan fail the whole load.
                            fields.Add(planFieldDcl.FieldName, planFieldDcl);
                        }
                        // Assigned after the loop, so a plan with no field rows still gets an
                        // empty dictionary.
                        planDcl.Fields = fields;
                    }
                }
            }
        }
    }
}
