/*
 * Resolves localised strings from a set of resource managers with product-specific overrides. The
 * constructor sorts the managers into three tiers by whether they define a product code key or a
 * product group key in the current UI culture. A lookup tries the manager for the given product
 * code, then the one for the product group, then the general managers in their given order. The
 * result is formatted with any arguments. Overloads without explicit codes take the product code
 * and group from the current HTTP request's items.
 */
using System.Threading;
using System.Collections.Generic;
using System.Resources;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Tools.Interfaces;
using System.Globalization;
using System.Linq;

namespace FendeVan.Core.Tools
{
    /// <summary>
    /// Product-aware resource tool.
    /// </summary>
    [Bind]
    public class ResourceTool : IIllustrationResourceTool, IResourceTool
    {
        public const string PRODUCTCODE = "_ProductCode";
        public const string PRODUCTGROUP = "_ProductGroup";
        public const string PRODUCTNAME = "_ProductName";

        /// <summary>
        /// Keyed by each manager's own _ProductCode string.
        /// </summary>
        private readonly Dictionary<string, ResourceManager> productResourceManagers;
        /// <summary>
        /// Keyed by each manager's own _ProductGroup string.
        /// </summary>
        private readonly Dictionary<string, ResourceManager> productGroupResourceManagers;
        /// <summary>
        /// Managers that define neither key, kept in the order they were passed in.
        /// </summary>
        private readonly List<ResourceManager> generalResourceManagers;

        /*************************************************************************/
        /* Constructor                                                           */
        /*************************************************************************/

        public ResourceTool(ResourceManager[] resourceManagers)
        {
            this.productResourceManagers = new Dictionary<string, ResourceManager>();
            this.productGroupResourceManagers = new Dictionary<string, ResourceManager>();
            this.generalResourceManagers = new List<ResourceManager>();

            // Classification uses the UI culture current at construction time. A manager defining
            // both keys counts only as a product manager, and two managers with the same product
            // code or group make Add throw.
            foreach (var resourceManager in resourceManagers)
            {
                if (resourceManager.GetString(PRODUCTCODE, GetCurrentCulture()) != null)
                {
                    this.productResourceManagers.Add(resourceManager.GetString(PRODUCTCODE, GetCurrentCulture()), resourceManager);
                }
                else if (resourceManager.GetString(PRODUCTGROUP, GetCurrentCulture()) != null)
                {
                    this.productGroupResourceManagers.Add(resourceManager.GetString(PRODUCTGROUP, GetCurrentCulture()), resourceManager);
                }
                else
                {
                    this.generalResourceManagers.Add(resourceManager);
                }
            }
        }

        /*************************************************************************/
        /* Properties                                                            */
        /*************************************************************************/

        public List<ResourceManager> GeneralResourceManagers()
        {
            // Returns the internal list itself rather than a copy, so changes made by callers
            // affect later lookups.
            return generalResourceManagers;
        }

        public Dictionary<string, ResourceManager> ProductResourceManagers()
        {
            return productResourceManagers;
        }

        public string GetString(string resourceKey, string productCode = null, string productGroup = null, params object[] args)
        {
            // Always looks up in the current thread's UI culture.
            return this.GetStringByCulture(resourceKey, GetCurrentCulture(), productCode, productGroup, args);
        }

        public string GetString(string resourceKey, IEnumerable<object> args)
        {
            // The sequence is turned into an array so that it reaches the formatting step as
            // separate arguments.
            return this.GetString(resourceKey, this.GetProductCode(), this.GetPolicyProductGroupCode(), args.ToArray());
        }

        public string GetString(string resourceKey, params object[] args)
        {
            return this.GetString(resourceKey, this.GetProductCode(), this.GetPolicyProductGroupCode(), args);
        }

        public string GetValue(string resourceKey, string productCode = null, string productGroup = null, params object[] args)
        {
            // Falls back to the key itself when nothing is found, so a missing "Title" returns
            // "Title"; a string that is found is still formatted with args.
            return GetString(resourceKey, productCode, productGroup, args) ?? resourceKey;
        }

        public string GetValue(string resourceKey, params object[] args)
        {
            return GetValue(resourceKey, this.GetProductCode(), this.GetPolicyProductGroupCode(), args);
        }

        private static CultureInfo GetCurrentCulture()
        {
            return Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// Retrieves default case name for the specified product code.
        /// </summary>
        public string GetDefaultCaseName(string productCode = null)
        {
            // A string second argument binds to the overload that takes a product code, not to the
            // params one. The product group is then null, so only the product manager and the
            // general managers are tried.
            return this.GetString("DefaultCaseName", productCode);
        }

        /// <summary>
        /// Retrives all possible culture specific names of product based on specified product code.
        /// </summary>
        public List<string> GetDefaultCaseNames(string productCode)
        {
            // Gathers the distinct DefaultCaseName values across all cultures, from the product's
            // manager when the code is known and otherwise from the general managers.
            return this.GetStringsOfAllCultures("DefaultCaseName", productCode);
        }

        /// <summary>
        /// Generates the default first name of the insured given the index and product code.
        /// </summary>
        public string GenerateInsuredFirstName(int insuredIndex, string productCode)
        {
            // The label is followed directly by the index: a label "Insured" and index 2 give
            // "Insured2", and a missing label gives just "2".
            return string.Format("{0}{1}", this.GetString("InsuredLabel", productCode), insuredIndex);
        }

        /// <summary>
        /// Generates the default first name of the owner given the product code.
        /// </summary>
        public string GenerateOwnerFirstName(string productCode)
        {
            // Formatting through "{0}" turns a missing resource into an empty string instead of
            // null.
            return string.Format("{0}", this.GetString("OwnerWaiverDefaultName", productCode));
        }

        /*************************************************************************/
        /* Factory Methods                                                       */
        /*************************************************************************/

        public string GetStringByCulture(string resourceKey, CultureInfo culture, string productCode = null, string productGroup = null, params object[] args)
        {
            string result = null;

            // A null product code never matches, since dictionary keys cannot be null.
            if (productResourceManagers.Any(d => d.Key == productCode))
            {
                result = productResourceManagers[productCode].GetString(resourceKey, culture);
            }

            if (result == null && productGroupResourceManagers.Any(d => d.Key == productGroup))
            {
                result = productGroupResourceManagers[productGroup].GetString(resourceKey, culture);
            }

            if (result == null)
            {
                // The first general manager that has the key wins, in the order the managers were
                // passed to the constructor.
                foreach (ResourceManager resourceManager in generalResourceManagers)
                {
                    result = resourceManager.GetString(resourceKey, culture);
                    if (result != null)
                    {
                        break;
                    }
                }
            }

            // Formatting happens only when arguments are given, so without them any placeholders
            // such as {0} stay in the returned text.
            if (args != null && args.Any())
            {
                if (result != null)
                {
                    return string.Format(result, args);
                }
                else
                {
                    return null;
                }
            }

            return result;
        }

        public string GetStringByCulture(string resourceKey, CultureInfo culture, IEnumerable<object> args)
        {
            return this.GetStringByCulture(resourceKey, culture, this.GetProductCode(), this.GetPolicyProductGroupCode(), args.ToArray());
        }

        public string GetStringByCulture(string resourceKey, CultureInfo culture, params object[] args)
        {
            return this.GetStringByCulture(resourceKey, culture, this.GetProductCode(), this.GetPolicyProductGroupCode(), args);
        }

        public List<string> GetStringsOfAllCultures(string resourceKey, string productCode = null)
        {
            List<string> resources = new List<string>();


            // When the product code is null or unknown, the general managers are searched instead;
            // product-group managers are never consulted by this method.
            if (this.productResourceManagers.All(d => d.Key != productCode))
            {
                foreach (var resourceManager in this.generalResourceManagers)
                {
                    // Every culture the system knows is queried. ResourceManager falls back to
                    // parent and neutral resources, so many cultures give the same string, and
                    // Contains keeps each distinct value once, in first-seen order.
                    foreach (var culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
                    {
                        string resource = resourceManager.GetString(resourceKey, culture);

                        if (!string.IsNullOrWhiteSpace(resource) && !resources.Contains(resource))
                        {
                            resources.Add(resource);
                        }
                    }
                }

                return resources;
            }

            if (productCode == null)
            {
                return resources;
            }

            foreach (var culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                // Only the product's own manager is searched here; values from the general
                // managers are not added.
                string resource = this.productResourceManagers[productCode].GetString(resourceKey, culture);

                if (!string.IsNullOrWhiteSpace(resource) && !resources.Contains(resource))
                {
                    resources.Add(resource);
                }
            }
            return resources;
        }

        private string GetProductCode()
        {
            // Outside a request, or when the item is absent, this is null, so the product tier is
            // skipped.
            return System.Web.HttpContext.Current?.Items["ProductCode"]?.ToString();
        }

        private string GetPolicyProductGroupCode()
        {
            return System.Web.HttpContext.Current?.Items["PolicyProductGroupCode"]?.ToString();

        }
    }
}
