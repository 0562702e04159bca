/*
 * Looks up numeric rates from the AsRate table for a rate group chosen from AsRateGroup by
 * description and dates. CreateRequest picks the group mapping. The caller then fills criteria
 * through RateCriteria.SetCriteriaFromMapping, which puts each named value in the column slot the
 * mapping gives it, and GetRate or GetRateArray read the rate stored for an IntegerCriteria value.
 * Mappings and rate sets load on first use and stay for the life of the instance: the whole
 * AsRateGroup table once, and one AsRate query per distinct GetKey string. Repeated lookups with
 * the same criteria therefore read memory only.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers.Interface;
using log4net;
using FendeVan.Engine.Library.Rate.Interface;
using log4net.Config;

namespace FendeVan.Engine.Library.Rate
{

 /// <summary>
 /// Per-instance cache, so separate instances each query the database again and hold their own
 /// copies.
 /// </summary>
 public class RateCache : IRateCache
    {
    
        /// <summary>
        /// Maps a GetKey string (group GUID plus the non-null criteria) to that set's rates, keyed
        /// by IntegerCriteria text. Entries are never removed or refreshed once loaded.
        /// </summary>
        private Dictionary<string, Dictionary<string, double>> cache;

        private readonly ISqlHelper sqlHelper;

        public RateCache(ISqlHelper sqlHelper)
        { 
            this.sqlHelper = sqlHelper;
        }

        /// <summary>
        /// Every AsRateGroup row. It stays null until the first GetMapping call triggers
        /// LoadMappings.
        /// </summary>
        private List<RateCacheMapping> MappingCache { get; set; }

        /// <summary>
        /// The request carries only the chosen mapping, with all criteria null and the request's
        /// EffectiveDate and ActiveDate unset. Criteria must be set before GetRate because they
        /// form part of the cache key and the query filter.
        /// </summary>
        public RateRequest CreateRequest(string description, DateTime effectiveDate, DateTime activeDate)
        {
            return new RateRequest()
                                      {
                                          RateCriteria = new RateCriteria() {Mapping = GetMapping(description, effectiveDate, activeDate)},
                                      };
        }

        /// <summary>
        /// Loads the criteria's rate set on a cache miss, then returns the rate stored under
        /// IntegerCriteria. A value absent from the set yields 0 because TryGetValue leaves result
        /// at its default. A null IntegerCriteria makes the dictionary throw ArgumentNullException.
        /// </summary>
        public double GetRate(RateRequest request)
        {
            // GetKey is recomputed on every call, so it must give the same string LoadRates used
            // when it stored the set; changing criteria between calls selects a different set.
            if (!Cache.ContainsKey(request.RateCriteria.GetKey()))
                LoadRates(request);

            double result = 0;
            // Example: with a loaded set {"45": 1.2}, IntegerCriteria "45" gives 1.2 and "46"
            // gives 0.
            Cache[request.RateCriteria.GetKey()].TryGetValue(request.RateCriteria.IntegerCriteria, out result);

            return result;
            
        }

        /// <summary>
        /// Rounded to the nearest whole number, so a stored 44.9999 reads as 45.
        /// </summary>
        public int GetRateIntValue(RateRequest request)
        {
            // Convert.ToInt32 rounds halves to the even neighbour, so 44.5 gives 44 and 45.5 gives
            // 46. A missing rate gives 0.
            return Convert.ToInt32(GetRate(request));
        }

        /// <summary>
        /// Returns one entry per integer from start to end inclusive, each looked up by its text.
        /// Missing keys give 0, never null, even though the element type is nullable. If start is
        /// greater than end, the list is empty. Example: start 1 and end 3, with only "2" stored as
        /// 0.8, gives [0, 0.8, 0].
        /// </summary>
        public List<double?> GetRateArray(RateRequest request, int start, int end)
        {
            var result = new List<double?>();

            if (!Cache.ContainsKey(request.RateCriteria.GetKey()))
                LoadRates(request);

            var rates = Cache[request.RateCriteria.GetKey()];

            for (int i = start; i <= end; i++)
            {
                double temp = 0;
                // The key is the integer's plain digits, so it matches only rows whose
                // IntegerCriteria text has no padding or decimals; "5" matches but "05" does not.
                rates.TryGetValue(i.ToString(), out temp);
                result.Add(temp);
            }

            return result;
        }

        private Dictionary<string, Dictionary<string, double>> Cache 
        {
            get
            {
                // Created on first read, so every access goes through this property rather than
                // the field.
                return cache ?? (cache = new Dictionary<string, Dictionary<string, double>>());

            }
        }

        /// <summary>
        /// Keeps mappings with this description, an effective date not after effectiveDate, and an
        /// active window covering activeDate. It then returns the first of those with the latest
        /// EffectiveDate. Example: of two matching rows, the one with the later EffectiveDate wins,
        /// and on a tie the row read first from the table wins.
        /// </summary>
        private RateCacheMapping GetMapping(string description, DateTime effectiveDate, DateTime activeDate)
        {
            if (MappingCache == null)
                LoadMappings();

            // Rows whose EffectiveDate or ActiveFromDate did not parse are null and drop out,
            // because lifted comparisons with null are false. A null ActiveToDate means the window
            // is open-ended.
            var mappings = from m in MappingCache
                           where m.RateDescription == description
                           && m.EffectiveDate <= effectiveDate
                           && m.ActiveFromDate <= activeDate
                           && (m.ActiveToDate == null || m.ActiveToDate >= activeDate)
                           select m;

            // If no row matches, Max over the empty nullable sequence returns null and .Value
            // throws InvalidOperationException.
            DateTime maxEffectiveDate = mappings.Max(m => m.EffectiveDate).Value;

            return mappings.FirstOrDefault(m => m.EffectiveDate == maxEffectiveDate);
        }

        /// <summary>
        /// Reads every AsRateGroup row in one pass. String columns go through ToString, so database
        /// nulls become empty strings rather than null.
        /// </summary>
        private void LoadMappings()
        {
            MappingCache = new List<RateCacheMapping>();
            using (SqlConnection connection = new SqlConnection(sqlHelper.GetConnectionString()))
            {
                connection.Open();
                using (SqlCommand cmd = new SqlCommand("select RateGroupGUID, RateDescription, IntegerCriteria, Criteria1,  Criteria2, Criteria3, Criteria4, Criteria5, Criteria6, Criteria7, Criteria8, Criteria9, Criteria10, StatusCode, TypeCode, EffectiveDate, ActiveFromDate, ActiveToDate, XMLData from AsRateGroup", connection))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            RateCacheMapping mapping = new RateCacheMapping()
                                                           {
                                                               RateGroupGUID = reader["RateGroupGUID"].ToString(),
                                                               RateDescription = reader["RateDescription"].ToString(),
                                                               IntegerCriteria = reader["IntegerCriteria"].ToString(),
                                                               Criteria1 = reader["Criteria1"].ToString(),
                                                               Criteria2 = reader["Criteria2"].ToString(), 
                                                               Criteria3 = reader["Criteria3"].ToString(),
                                                               Criteria4 = reader["Criteria4"].ToString(), 
                                                               Criteria5 = reader["Criteria5"].ToString(),
                                                               Criteria6 = reader["Criteria6"].ToString(), 
                                                               Criteria7 = reader["Criteria7"].ToString(),
                                                               Criteria8 = reader["Criteria8"].ToString(), 
                                                               Criteria9 = reader["Criteria9"].ToString(),
                                                               Criteria10 = reader["Criteria10"].ToString(), 
                                                               StatusCode = reader["StatusCode"].ToString(),
                                                               TypeCode = reader["TypeCode"].ToString(), 
                                                               XmlData = reader["XmlData"].ToString()
                                                           };

                            DateTime dt;
                            // Dates go through ToString and TryParse with the current culture. A
                            // value that does not parse, including a database null, leaves the
                            // property null.
                            if (DateTime.TryParse(reader["EffectiveDate"].ToString(), out dt))
                                mapping.EffectiveDate = dt;

                            if (DateTime.TryParse(reader["ActiveFromDate"].ToString(), out dt))
                                mapping.ActiveFromDate = dt;

                            if (DateTime.TryParse(reader["ActiveToDate"].ToString(), out dt))
                                mapping.ActiveToDate = dt;



                            MappingCache.Add(mapping);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a parameterised query that always filters on the group GUID, plus an equality
        /// filter for each non-blank criterion and for DateCriteria. A blank criterion adds no
        /// filter, so it matches any value in that column. The rows are stored as a dictionary
        /// keyed by IntegerCriteria text under the criteria's GetKey.
        /// </summary>
        private void LoadRates(RateRequest request)
        {
            using (SqlConnection connection = new SqlConnection(sqlHelper.GetConnectionString()))
            {
                connection.Open();
                StringBuilder query = new StringBuilder();
                var parameters = new List<SqlParameter>();
                query.Append("SELECT RateGUID, RateGroupGUID, RateDescription, DateCriteria, Criteria1,  " +
                                   "Criteria2, Criteria3, Criteria4, Criteria5, Criteria6, Criteria7, Criteria8, Criteria9,  Criteria10, Rate, IntegerCriteria " +
                                   "from AsRate WHERE RateGroupGuid = @RateGroupGuid");
                // The object cast lets ?? pair the GUID with string.Empty, so a null GUID is sent
                // as an empty string.
                parameters.Add(new SqlParameter("@RateGroupGuid", (object)request.RateCriteria.Mapping.RateGroupGUID ?? string.Empty));

                for (int i = 1; i <= 10; i++)
                {
                    // Reads Criteria1 to Criteria10 by reflection in numeric order. The cast
                    // requires each to be a string property.
                    string value = (string) request.RateCriteria.GetType().GetProperty(string.Format("Criteria{0}", i)).GetValue(request.RateCriteria, null);
                    // Whitespace-only values add no filter here, yet GetKey still includes any
                    // non-null value. So " " and null query alike but are cached under different
                    // keys.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        query.AppendFormat(" AND Criteria{0} = @Criteria{0}", i);
                        parameters.Add(new SqlParameter(string.Format("@Criteria{0}", i), value));
                    }
                }

                if (!string.IsNullOrWhiteSpace(request.RateCriteria.DateCriteria))
                {
                    query.Append(" AND DateCriteria = @DateCriteria");
                    parameters.Add(new SqlParameter("@DateCriteria", request.RateCriteria.DateCriteria));
                }


                using (SqlCommand cmd = new SqlCommand(query.ToString(), connection))
                {
                    cmd.Parameters.AddRange(parameters.ToArray());
                    // The capacity of 120 only presizes the dictionary; more rows are still
                    // accepted.
                    var dict = new Dictionary<string, double>(120);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            dict.Add(reader["IntegerCriteria"].ToString(), Convert.ToDouble(reader["Rate"]));

                        }
                    }

                    // Stored only after the reader completes, so a failed load caches nothing and
                    // the next call queries again.
                    Cache.Add(request.RateCriteria.GetKey(), dict);
                }
            }
        }
    }

    /// <summary>
    /// One AsRateGroup row. Criteria1 to Criteria10 and IntegerCriteria hold the names this group
    /// gives each AsRate column, which SetCriteriaFromMapping matches against.
    /// </summary>
    public class RateCacheMapping:IDisposable
    {
        public string RateGroupGUID { get; set; }
        public string RateDescription { get; set; }
        public string IntegerCriteria { get; set; }
        public string Criteria1 { get; set; }
        public string Criteria2 { get; set; }
        public string Criteria3 { get; set; }
        public string Criteria4 { get; set; }
        public string Criteria5 { get; set; }
        public string Criteria6 { get; set; }
        public string Criteria7 { get; set; }
        public string Criteria8 { get; set; }
        public string Criteria9 { get; set; }
        public string Criteria10 { get; set; }
        public string StatusCode { get; set; }
        public string TypeCode { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public DateTime? ActiveFromDate { get; set; }
        public DateTime? ActiveToDate { get; set; }
        public string XmlData { get; set; }


        /// <summary>
        /// Only suppresses finalization; the class holds nothing to release.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The criteria values for one rate lookup, plus the mapping that names their slots. GetKey
    /// turns them into the cache key.
    /// </summary>
    public class RateCriteria:ICloneable, IDisposable
    {
        /// <summary>
        /// Set by RateCache.CreateRequest. GetKey and SetCriteriaFromMapping both dereference it,
        /// so it must be set before either is called.
        /// </summary>
        internal RateCacheMapping Mapping { get; set; }
        public string IntegerCriteria { get; set; }
        public string DateCriteria { get; set; }
        public string Criteria1 { get; set; }
        public string Criteria2 { get; set; }
        public string Criteria3 { get; set; }
        public string Criteria4 { get; set; }
        public string Criteria5 { get; set; }
        public string Criteria6 { get; set; }
        public string Criteria7 { get; set; }
        public string Criteria8 { get; set; }
        public string Criteria9 { get; set; }
        public string Criteria10 { get; set; }

        public RateCriteria()
        {
            IntegerCriteria = null;
            DateCriteria = null;
            Criteria1 = null;
            Criteria2 = null;
            Criteria3 = null;
            Criteria4 = null;
            Criteria5 = null;
            Criteria6 = null;
            Criteria7 = null;
            Criteria8 = null;
            Criteria9 = null;
            Criteria10 = null;
        }

        public void SetCriteriaFromMapping(string criteriaName, double value)
        {
            // Uses the invariant culture, so 1.5 always becomes "1.5" whatever the machine culture.
            SetCriteriaFromMapping(criteriaName, value.ToString(CultureInfo.InvariantCulture));
        }

        public void SetCriteriaFromMapping(string criteriaName, int value)
        {
            SetCriteriaFromMapping(criteriaName, value.ToString());
        }

        /// <summary>
        /// Checks Criteria1 to Criteria10, then IntegerCriteria, and stores value in the first slot
        /// whose mapping name equals criteriaName, compared case-sensitively. Example: if
        /// Mapping.Criteria2 is "Age", passing "Age" and 45 sets Criteria2 to "45". A name that
        /// matches no slot is ignored silently.
        /// </summary>
        public void SetCriteriaFromMapping(string criteriaName, string value)
        {
            if (Mapping.Criteria1 == criteriaName)
                Criteria1 = value;
            else if (Mapping.Criteria2 == criteriaName)
                Criteria2 = value;
            else if (Mapping.Criteria3 == criteriaName)
                Criteria3 = value;
            else if (Mapping.Criteria4 == criteriaName)
                Criteria4 = value;
            else if (Mapping.Criteria5 == criteriaName)
                Criteria5 = value;
            else if (Mapping.Criteria6 == criteriaName)
                Criteria6 = value;
            else if (Mapping.Criteria7 == criteriaName)
                Criteria7 = value;
            else if (Mapping.Criteria8 == criteriaName)
                Criteria8 = value;
            else if (Mapping.Criteria9 == criteriaName)
                Criteria9 = value;
            else if (Mapping.Criteria10 == criteriaName)
                Criteria10 = value;
            else if (Mapping.IntegerCriteria == criteriaName)
                IntegerCriteria = value;
        }


        /// <summary>
        /// Key is GUID, an underscore, then each non-null criterion as cN=value with no separator,
        /// then date=. Example: GUID G with Criteria1 "M" and Criteria3 "45" gives "G_c1=Mc3=45".
        /// IntegerCriteria is left out, so one cached set serves every integer value.
        /// </summary>
        public string GetKey()
        {
            StringBuilder builder = new StringBuilder(Mapping.RateGroupGUID + "_");

            if (Criteria1 != null)
                builder.AppendFormat("c1={0}", Criteria1);

            if (Criteria2 != null)
                builder.AppendFormat("c2={0}", Criteria2);

            if (Criteria3 != null)
                builder.AppendFormat("c3={0}", Criteria3);

            if (Criteria4 != null)
                builder.AppendFormat("c4={0}", Criteria4);

            if (Criteria5 != null)
                builder.AppendFormat("c5={0}", Criteria5);

            if (Criteria6 != null)
                builder.AppendFormat("c6={0}", Criteria6);

            if (Criteria7 != null)
                builder.AppendFormat("c7={0}", Criteria7);

            if (Criteria8 != null)
                builder.AppendFormat("c8={0}", Criteria8);

            if (Criteria9 != null)
                builder.AppendFormat("c9={0}", Criteria9);

            if (Criteria10 != null)
                builder.AppendFormat("c10={0}", Criteria10);

            if (DateCriteria != null)
                builder.AppendFormat("date={0}", DateCriteria);

            return builder.ToString();
        }

        /// <summary>
        /// Hash follows GetKey, but Equals is not overridden, so equality remains by reference.
        /// </summary>
        public override int GetHashCode()
        {
            return GetKey().GetHashCode();
        }

        public object Clone() {
            // MemberwiseClone copies references, so the clone shares the same Mapping object.
            return this.MemberwiseClone();
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Wraps the criteria passed to RateCache. Its EffectiveDate and ActiveDate are not read by
    /// RateCache.
    /// </summary>
    public class RateRequest : IDisposable
    {
        public RateCriteria RateCriteria { get; set; }

        public DateTime EffectiveDate { get; set; }

        public DateTime ActiveDate { get; set; }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
