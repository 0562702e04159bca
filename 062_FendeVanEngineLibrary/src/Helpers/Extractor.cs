/*
 * Rule data is moved out of SQL Server in two ways. CopyTables replaces each listed destination
 * table with the source rows, one destination transaction per table. ExtractCopyBooks reads the
 * wanted transaction GUIDs from configuration, loads plans and links them into parent and child,
 * loads the matching transactions, and then ProcessXmlDoc recursively resolves the copybook and
 * function references in each transaction's XML. GetCopybook and GetFunction search transaction
 * scope, then plan, then parent plan, then global rules. The results are saved as XML files under
 * per-transaction folders. The plan links must be in place before references are resolved, because
 * the parent-plan lookup reads Plan.Parent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using FendeVan.Engine.Library.Copybook;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.Engine.Library.Helpers
{
    public class Extractor : IExtractor
    {
        private readonly ISqlHelper sqlHelper;

        public Extractor(ISqlHelper sqlHelper)
        {
            this.sqlHelper = sqlHelper;
        }


        /// <summary>
        /// Tables are copied in array order, each with its own connections and transaction; if one
        /// fails, the exception stops the loop and the tables already copied stay committed.
        /// </summary>
        public void CopyTables(string sourceSqlConnectionString, string destSqlConnectionString, string[] nameOfTablesList)
        {
            foreach (var tableName in nameOfTablesList)
            {
                CopyTable(sourceSqlConnectionString, destSqlConnectionString, tableName);
            }
        }

        public void ExtractCopyBooks(string sourceSqlConnectionString, string copybookPath, string functionPath)
        {
            // An empty list results when the configuration section is missing, and then no
            // transaction is selected.
            var guidList = this.GetAllTransactionGuids().ToArray();
            var planList = this.GetPlans(sourceSqlConnectionString);
            // Passing false keeps child plans in planList, so GetTransaction can still match
            // transactions whose plan is a child.
            this.AdjustPlanTree(sourceSqlConnectionString, planList, false);

            // Each selected transaction's PlanGUID must exist in AsPlan, because Plan.PlanName and
            // Plan.PlanGUID are read later without a null check.
            var transList = this.GetTransaction(sourceSqlConnectionString, planList, guidList);
            foreach (var transaction in transList)
            {
                // All references are resolved before any file is written, so the save loop below
                // sees complete CopybookList and FunctionList values.
                this.ProcessXmlDoc(sourceSqlConnectionString, transaction.Content, transaction);
            }

            var dl = Directory.CreateDirectory(copybookPath);
            foreach (var transaction in transList)
            {
                // CreateDirectory on an existing path just returns its info, so transProduct is
                // the same folder as dl.
                var transProduct = Directory.CreateDirectory(dl.FullName);

                // XElement.Add throws InvalidOperationException on a duplicate attribute, so the
                // root must not already carry these names, and the same transaction object must
                // not come through twice.
                transaction.Content.Root.Add(new XAttribute("TransactionGuid", transaction.TransactionGuid));
                transaction.Content.Root.Add(new XAttribute("TransactionName", transaction.Name));
                transaction.Content.Root.Add(new XAttribute("PlanName", transaction.Plan.PlanName));

                // For the name "New Business" and the plan "Gold", the folder is "New
                // Business_Gold" and the file below is "transactionNewBusiness.xml"; path parts
                // are joined with a backslash.
                var dirProduct = Directory.CreateDirectory(transProduct.FullName + "\\" + transaction.Name + "_" + transaction.Plan.PlanName);
                transaction.Content.Save(dirProduct.FullName + "\\transaction" + transaction.Name.Replace(" ", "") + ".xml");

                if (transaction.CopybookList != null)
                {
                    foreach (var copyBookContent in transaction.CopybookList)
                    {
                        // CopybookList can repeat a name, and then the same file is written again,
                        // with the last entry kept.
                        copyBookContent.Content.Save(dirProduct.FullName + "\\" + copyBookContent.Name + ".xml");
                    }
                }

                // Function files go under a separate root but use the same "name_plan" subfolder
                // naming as the copybook files.
                var funProduct = Directory.CreateDirectory(functionPath);
                dirProduct = Directory.CreateDirectory(funProduct.FullName + "\\" + transaction.Name + "_" + transaction.Plan.PlanName);

                if (transaction.FunctionList != null)
                {
                    foreach (var function in transaction.FunctionList)
                    {
                        function.Content.Save(dirProduct.FullName + "\\" + function.FunctionName + ".xml");
                    }
                }
            }
        }

        /// <summary>
        /// The list is changed in place and returned; a feature is added only when no entry already
        /// in the list compares equal under the Feature overload of Equals.
        /// </summary>
        private List<Feature> AddFeature(List<Feature> list, Feature a)
        {
            if (!list.Any(f => Equals(f, a)))
                list.Add(a);

            return list;
        }

        /// <summary>
        /// For each AsPlanGroup row, the parent and the child are found in the list by GUID and
        /// linked both ways. A GUID that is missing from the list leaves a fresh Plan with a null
        /// GUID in that role. When delete is true, the linked children are then removed from the
        /// list.
        /// </summary>
        private void AdjustPlanTree(string sourceSqlConnectionString, ICollection<Plan> list, bool delete)
        {
            var planGroupList = new List<Plan>();

            using (var conn = new SqlConnection(sourceSqlConnectionString))
            {
                conn.Open();

                using (var cmd = new SqlCommand("SELECT * FROM AsPlanGroup", conn))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var parentGuid = dr["ParentPlanGUID"].ToString();
                            var childGuid = dr["ChildPlanGUID"].ToString();
                            var parent = new Plan();
                            var child = new Plan();

                            foreach (var plan in list)
                            {
                                if (plan.PlanGUID == parentGuid)
                                {
                                    parent = plan;
                                }

                                if (plan.PlanGUID == childGuid)
                                {
                                    child = plan;
                                }
                            }

                            // adjust child to reside in parent
                            if (parent.Plans == null)
                            {
                                parent.Plans = new List<Plan>();
                            }

                            // A repeated group row adds the same child again, and a child under
                            // several parents ends with Parent set from the last row read.
                            parent.Plans.Add(child);

                            child.Parent = parent;
                            planGroupList.Add(child);
                        }
                    }
                }
            }

            // The predicate ignores the plan and tests only delete, so either every linked child
            // is removed or none is.
            foreach (var plan in planGroupList.Where(plan => delete))
            {
                list.Remove(plan);
            }
        }

        /// <summary>
        /// Inside this class, a call with two Feature arguments binds to this overload, not to
        /// object.Equals(object, object). Differing element names return false at once; otherwise
        /// attributes are matched on both name and value against b's list.
        /// </summary>
        private static bool Equals(Feature a, Feature b)
        {
            var rt = false;

            if (a.ElementName != b.ElementName)
                return false;

            foreach (var fa in a.FeatureAttributeList)
            {
                rt = b.FeatureAttributeList.Any(fb => (fa.AttributeName == fb.AttributeName && fa.AttributeValue == fb.AttributeValue));
            }

            return rt;
        }

        /// <summary>
        /// The source is read on its own connection outside any transaction, while the delete and
        /// every insert run in one transaction on the destination; the table name is placed
        /// straight into the SQL text.
        /// </summary>
        private void CopyTable(string sourceSqlConnectionString, string destSqlConnectionString, string tableName)
        {
            using (var conn1 = new SqlConnection(sourceSqlConnectionString))
            {
                conn1.Open();
                using (var conn2 = new SqlConnection(destSqlConnectionString))
                {
                    conn2.Open();

                    using (var trans = conn2.BeginTransaction())
                    {
                        try
                        {
                            // delete first
                            var cmdDelete = new SqlCommand(string.Format("DELETE FROM {0}", tableName), conn2, trans);
                            cmdDelete.ExecuteNonQuery();

                            // then insert
                            var selectCmd = new SqlCommand(string.Format("SELECT * FROM {0}", tableName), conn1);
                            var count = 0;

                            var reader = selectCmd.ExecuteReader();
                            while (reader.Read())
                            {
                                count++;
                                var columnNames = new StringBuilder();
                                var values = new StringBuilder();
                                // A new command per row carries that row's parameters, and it must
                                // be given trans, because the destination connection has a pending
                                // transaction.
                                var cmdInsert = new SqlCommand(string.Empty, conn2, trans);
                                int i;
                                for (i = 0; i < reader.FieldCount; i++)
                                {
                                    columnNames.AppendFormat("[{0}],", reader.GetName(i));
                                    // A DBNull column is written as a literal NULL and gets no
                                    // parameter.
                                    if (reader[i] is DBNull)
                                    {
                                        values.Append("NULL,");
                                    }
                                    else if ((reader[i] is int) || (reader[i] is double) || (reader[i] is decimal) || (reader[i] is short)
                                        || (reader[i] is string) || (reader[i] is Guid) || (reader[i] is DateTime) || (reader[i] is bool))
                                    {
                                        // Parameters are named by column index: a row with Id
                                        // (int) and Name (string) gives "INSERT INTO
                                        // [T]([Id],[Name]) VALUES(@p0,@p1);".
                                        values.AppendFormat("@p{0},", i);
                                        cmdInsert.Parameters.AddWithValue("@p" + i, reader[i]);
                                    }
                                    else
                                    {
                                        // Any other type, such as long, float or byte[], ends the
                                        // copy, and the catch below rolls back the whole table.
                                        throw new Exception("ex");
                                    }
                                }

                                // Substring drops the trailing comma that each loop pass appended.
                                var insertStr = string.Format("INSERT INTO [{0}]({1}) VALUES({2});", tableName,
                                    columnNames.ToString().Substring(0, columnNames.Length - 1),
                                    values.ToString().Substring(0, values.Length - 1));

                                cmdInsert.CommandText = insertStr;
                                cmdInsert.ExecuteNonQuery();
                            }

                            // The commit comes only after every row has been inserted, so the
                            // destination table is either fully replaced or left as it was.
                            trans.Commit();
                        }
                        catch (Exception)
                        {
                            // The exception is rethrown after the rollback, so the caller is
                            // told that this table was left unchanged.
                            trans.Rollback();
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// XDocument.Elements() yields only the root element, so each call builds at most one
        /// feature. The values of the listed attributes become "*", so features that differ only in
        /// those values compare equal and are stored once.
        /// </summary>
        private void ExtractFeature(List<Feature> featureList, XDocument doc)
        {
            foreach (var element in doc.Elements())
            {
                var feature = new Feature { ElementName = element.Name.ToString(), FeatureAttributeList = new List<FeatureAttribute>() };

                foreach (var attribute in element.Attributes())
                {
                    var value = attribute.Value;

                    switch (attribute.Name.ToString())
                    {
                        case "VARIABLENAME":
                        case "SOURCEARRAY":
                        case "IF":
                        case "NAME":
                        case "KEY":
                        case "INDEX":
                        case "OUTPUTNAME":
                        case "FIELDNAME":
                        case "ITERATIONS":
                        case "EXPRESSION":
                        case "STARTINDEX":
                        case "ENDINDEX":
                        case "SOURCEARRAYNAME":
                            value = "*";
                            break;
                    }

                    feature.FeatureAttributeList.Add(new FeatureAttribute() { AttributeName = attribute.Name.ToString(), AttributeValue = value });
                }

                AddFeature(featureList, feature);
            }
        }

        /// <summary>
        /// The "TransactionGuidList" section is read as a NameValueCollection, and the first value
        /// under each key is kept; a section that is missing or of another type gives an empty
        /// list.
        /// </summary>
        private List<string> GetAllTransactionGuids()
        {
            var transactionGuidList = ConfigurationManager.GetSection("TransactionGuidList") as NameValueCollection;

            return transactionGuidList == null ? new List<string>() :transactionGuidList.AllKeys.Select(serverKey => transactionGuidList.GetValues(serverKey).FirstOrDefault()).ToList();
        }

        /// <summary>
        /// Rules are searched by scope in order: transaction GUID, the transaction's plan, that
        /// plan's parent, and then rules with neither GUID. The first scope with any row wins, and
        /// within a scope the last row read wins because each row overwrites copyBook. The result
        /// is null when no scope matches, and tx.Plan must not be null.
        /// </summary>
        private Copybook.Copybook GetCopybook(string sourceSqlConnectionString, string name, Copybook.Transaction tx)
        {
            Copybook.Copybook copyBook = null;

            using (var conn = new SqlConnection(sourceSqlConnectionString))
            {
                conn.Open();

                using (var cmd = new SqlCommand("SELECT XMLData,BusinessRuleGUID FROM AsBusinessRules WHERE RuleName = @name AND TransactionGUID = @guid", conn))
                {
                    cmd.Parameters.AddWithValue("@name", name);
                    cmd.Parameters.AddWithValue("@guid", tx.TransactionGuid);

                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            copyBook = new Copybook.Copybook
                            {
                                Content = XDocument.Parse(dr["XMLData"].ToString()),
                                Name = name,
                                Guid = dr["BusinessRuleGUID"].ToString(),
                                Scope = Copybook.Copybook.CopybookScope.TRANSACTION
                            };
                        }
                    }

                    if (copyBook != null)
                    {
                        return copyBook;
                    }

                    // The same command is reused: @name keeps its value and only @guid is
                    // reassigned to the plan GUID.
                    cmd.CommandText = "SELECT XMLData,BusinessRuleGUID FROM AsBusinessRules WHERE RuleName = @name AND PlanGUID = @guid";
                    cmd.Parameters["@guid"].Value = tx.Plan.PlanGUID;
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            copyBook = new Copybook.Copybook
                            {
                                Content = XDocument.Parse(dr["XMLData"].ToString()),
                                Name = name,
                                Guid = dr["BusinessRuleGUID"].ToString(),
                                Scope = Copybook.Copybook.CopybookScope.PLAN
                            };
                        }
                    }

                    // Only the direct parent is searched, not any plan further up the tree, and
                    // only when the plan scope found nothing.
                    if (copyBook == null && tx.Plan.Parent != null)
                    {
                        cmd.CommandText = "SELECT XMLData,BusinessRuleGUID FROM AsBusinessRules WHERE RuleName = @name AND PlanGUID = @guid";
                        cmd.Parameters["@guid"].Value = tx.Plan.Parent.PlanGUID;
                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                copyBook = new Copybook.Copybook
                                {
                                    Content = XDocument.Parse(dr["XMLData"].ToString()),
                                    Name = name,
                                    Guid = dr["BusinessRuleGUID"].ToString(),
                                    Scope = Copybook.Copybook.CopybookScope.PLANGROUP
                                };
                            }
                        }
                    }

                    if (copyBook != null)
                    {
                        return copyBook;
                    }

                    // @guid stays attached but is unused by this text; SQL Server accepts the
                    // extra parameter.
                    cmd.CommandText =
                        "SELECT XMLData,BusinessRuleGUID FROM AsBusinessRules WHERE RuleName = @name AND PlanGUID IS NULL AND TransactionGUID IS NULL";
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            copyBook = new Copybook.Copybook()
                            {
                                Content = XDocument.Parse(dr["XMLData"].ToString()),
                                Name = name,
                                Guid = dr["BusinessRuleGUID"].ToString(),
                                Scope = Copybook.Copybook.CopybookScope.GLOBAL
                            };
                        }
                    }
                }
            }

            return copyBook;
        }

        /// <summary>
        /// Uses the same scope order and last-row-wins rule as GetCopybook; FunctionName comes from
        /// the RuleName column, not from the argument.
        /// </summary>
        private Copybook.Function GetFunction(string sourceSqlConnectionString, string functionName, Copybook.Transaction tx)
        {
            Copybook.Function function = null;

            using (var conn = new SqlConnection(sourceSqlConnectionString))
            {
                conn.Open();

                using (var cmd = new SqlCommand("SELECT XMLData,BusinessRuleGUID,RuleName FROM AsBusinessRules WHERE RuleName = @name AND TransactionGUID = @guid", conn))
                {
                    cmd.Parameters.AddWithValue("@name", functionName);
                    cmd.Parameters.AddWithValue("@guid", tx.TransactionGuid);

                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            function = new Copybook.Function
                            {
                                Content = XDocument.Parse(dr["XMLData"].ToString()),
                                FunctionName = dr["RuleName"].ToString()
                            };
                        }
                    }

                    if (function != null)
                    {
                        return function;
                    }

                    cmd.CommandText = "SELECT XMLData,BusinessRuleGUID,RuleName FROM AsBusinessRules WHERE RuleName = @name AND PlanGUID = @guid";
                    cmd.Parameters["@guid"].Value = tx.Plan.PlanGUID;
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            function = new Copybook.Function
                            {
                                Content = XDocument.Parse(dr["XMLData"].ToString()),
                                FunctionName = dr["RuleName"].ToString()
                            };
                        }
                    }

                    if (function == null && tx.Plan.Parent != null)
                    {
                        cmd.CommandText = "SELECT XMLData,BusinessRuleGUID,RuleName FROM AsBusinessRules WHERE RuleName = @name AND PlanGUID = @guid";
                        cmd.Parameters["@guid"].Value = tx.Plan.Parent.PlanGUID;
                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                function = new Copybook.Function
                                {
                                    Content = XDocument.Parse(dr["XMLData"].ToString()),
                                    FunctionName = dr["RuleName"].ToString()
                                };
                            }
                        }
                    }

                    if (function != null)
                    {
                        return function;
                    }

                    cmd.CommandText =
                        "SELECT XMLData,BusinessRuleGUID,RuleName FROM AsBusinessRules WHERE RuleName = @name AND PlanGUID IS NULL AND TransactionGUID IS NULL";
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            function = new Copybook.Function()
                            {
                                Content = XDocument.Parse(dr["XMLData"].ToString()),
                                FunctionName = dr["RuleName"].ToString()
                            };
                        }
                    }
                }
            }

            return function;
        }

        /// <summary>
        /// Every rule whose name starts with "Function-" is loaded with its parsed XML; a row whose
        /// XMLData does not parse throws.
        /// </summary>
        private List<Function> GetFunctions(string sourceSqlConnectionString)
        {
            var functionList = new List<Function>();

            using (var conn = new SqlConnection(sourceSqlConnectionString))
            {
                conn.Open();

                using (var cmd = new SqlCommand("SELECT RuleName,XMLData FROM AsBusinessRules WHERE RuleName LIKE 'Function-%'", conn))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var doc = XDocument.Parse(dr["XMLData"].ToString());
                            var function = new Function() { Content = doc, FunctionName = dr["RuleName"].ToString() };
                            functionList.Add(function);
                        }
                    }
                }
            }

            return functionList;
        }

        private List<Plan> GetPlans(string sourceSqlConnectionString)
        {
            var planList = new List<Plan>();
            using (var conn = new SqlConnection(sourceSqlConnectionString))
            {
                conn.Open();

                using (var cmd = new SqlCommand("SELECT PlanGUID,PlanName FROM AsPlan", conn))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            planList.Add(new Plan() { PlanGUID = dr["PlanGUID"].ToString(), PlanName = dr["PlanName"].ToString() });
                        }
                    }
                }
            }

            return planList;
        }

        /// <summary>
        /// Every AsTransaction row is parsed, including rows that are not kept, so malformed XML in
        /// any row throws. Only rows whose GUID matches an entry in guidList, ignoring case, are
        /// returned.
        /// </summary>
        private List<Copybook.Transaction> GetTransaction(string sourceSqlConnectionString, List<Plan> list, string[] guidList)
        {
            var transList = new List<Copybook.Transaction>();

            using (var conn = new SqlConnection(sourceSqlConnectionString))
            {
                conn.Open();

                using (var cmd = new SqlCommand("SELECT * FROM AsTransaction", conn))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var planGuid = dr["PlanGUID"].ToString();
                            var tx = new Copybook.Transaction { Name = dr["TransactionName"].ToString(), TransactionGuid = dr["TransactionGUID"].ToString() };

                            // If several plans share the GUID, the last one is used; if none
                            // matches, Plan stays null.
                            foreach (var plan in list.Where(plan => plan.PlanGUID == planGuid))
                            {
                                tx.Plan = plan;
                            }

                            // Only this exact phrase has its "<" escaped so that XDocument.Parse
                            // accepts the text; any other raw "<" in a condition still fails to
                            // parse.
                            var xmlString = dr["XMLData"].ToString().Replace("AND ROWNUM < 2", "AND ROWNUM &lt; 2");
                            tx.Content = XDocument.Parse(xmlString);
                            
                            // The same object is added once for each matching entry, so "abc" and
                            // "ABC" in the configuration add it twice.
                            transList.AddRange(guidList.Where(guid => guid.Equals(tx.TransactionGuid, StringComparison.InvariantCultureIgnoreCase)).Select(guid => tx));
                        }
                    }
                }
            }

            return transList;
        }

        /// <summary>
        /// Walks the document for copybook references and function calls, then recurses into each
        /// resolved document so nested references are gathered too. Each copybook or function is
        /// walked only once, so a cycle of references ends.
        /// </summary>
        private void ProcessXmlDoc(string sourceSqlConnectionString, XDocument doc, Copybook.Transaction tx)
        {
            // References come from CopyBook elements, or from Transaction elements when there are
            // none.
            var tagList = doc.Root.Descendants("CopyBook");

            if (!tagList.Any())
            {
                tagList = doc.Root.Descendants("Transaction");
            }

            foreach (var tag in tagList)
            {
                // Value joins all descendant text, and only names that begin with "CopyBook" are
                // looked up; for example "CopyBookRates" is resolved and "Rates" is skipped.
                var name = tag.Value;

                if (name.StartsWith("CopyBook"))
                {
                    var copyBook = this.GetCopybook(sourceSqlConnectionString, name, tx);

                    // The list is created even when the lookup returns null, so a transaction with
                    // any matching reference ends with a non-null list.
                    if (tx.CopybookList == null)
                    {
                        tx.CopybookList = new List<Copybook.Copybook>();
                    }

                    if (copyBook != null)
                    {
                        // A copybook is appended on every reference, even when its name is already
                        // listed, so the list can hold repeats.
                        var seenCopyBook = tx.CopybookList.Any(c => c.Name == copyBook.Name);
                        tx.CopybookList.Add(copyBook);
                        if (!seenCopyBook)
                            this.ProcessXmlDoc(sourceSqlConnectionString, copyBook.Content, tx);
                    }
                }
            }

            // Every MathVariable element must have a TYPE attribute, or .Value on null throws;
            // lower-casing makes "FunctionCall" match.
            var functionList = from tp in doc.Root.Descendants("MathVariable")
                               where
                                   tp.Attribute("TYPE")
                                     .Value.ToLowerInvariant()
                                     .Equals("functioncall")
                               select tp;

            foreach (var funcTag in functionList)
            {
                // A functioncall element without FUNCTIONNAME throws here.
                var functionName = funcTag.Attribute("FUNCTIONNAME").Value;
                var function = this.GetFunction(sourceSqlConnectionString, functionName, tx);

                if (tx.FunctionList == null)
                {
                    tx.FunctionList = new List<Function>();
                }

                if (function != null)
                {
                    // The check compares against RuleName from the database, the same value
                    // GetFunction stored.
                    var seenFunction = tx.FunctionList.Any(f => f.FunctionName == function.FunctionName);
                    tx.FunctionList.Add(function);
                    if (!seenFunction)
                        this.ProcessXmlDoc(sourceSqlConnectionString, function.Content, tx);
                }
            }
        }
    }
}
