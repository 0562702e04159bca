/*
 * Keeps per-request context for the web client in HttpContext.Current.Items. Other code in the
 * request stores the product code, policy product, portfolio, policy and agent values, the
 * illustration response and the policy context list under named items, and the getters here read
 * them back. SetProductCode stores the code and, when it is not blank, looks up the default policy
 * product for it. GetPolicyProduct and the configuration, group code and product manager getters
 * all depend on that product, so SetProductCode must run first. The current agent is loaded once
 * per request and cached under a single item. The age method comes from the IPA schema, and
 * desktop mode comes from application settings.
 */
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Securite;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.PolicyProducts.Managers;
using FendeVan.Shared.Infrastructure.Ninject;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Configuration;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; the product families are Quanedor's

namespace FendeVan.Clients.Quanedor.Web.Repositories.Services
{
    public class HttpContextCurrentInformationService : ICurrentInformationService
    {
        /// <summary>
        /// Item key for the illustration response; every other item key is written inline where it
        /// is used.
        /// </summary>
        private const string IllustrationResponseQueryResponseKey = "IllustrationResponseQueryResponse";

        private readonly IAgentQueryHelper agentQueryHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IPolicyProductManagerFactory policyProductManagerFactory;
        // Taken from the kernel when first used, not in the constructor: the repository reads its
        // products through the AcordFactory, whose kernel asks this service (a cycle).
        private IPolicyProductsRepository policyProductsRepository => FendeVanStaticKernel.GetInstance<IPolicyProductsRepository>();

        /// <summary>
        /// Only the product manager factory, agent query helper and context factory are injected;
        /// the products repository and the age method service are taken from the static kernel when
        /// used.
        /// </summary>
        public HttpContextCurrentInformationService(IPolicyProductManagerFactory policyProductManagerFactory,
                                                    IAgentQueryHelper agentQueryHelper,
                                                    IFendeVanDbContextFactory dbContextFactory)
        {
            this.policyProductManagerFactory = policyProductManagerFactory;
            this.agentQueryHelper = agentQueryHelper;
            _dbContextFactory = dbContextFactory;
        }

        public IllustrationResponseQueryResponse IllustrationResponseQueryResponse
        {
            // The as cast yields null when the item was never set in this request or holds another
            // type, so callers get null rather than an exception.
            get { return HttpContext.Current.Items[IllustrationResponseQueryResponseKey] as IllustrationResponseQueryResponse; }
            set { HttpContext.Current.Items[IllustrationResponseQueryResponseKey] = value; }
        }

        public string GetServerMachineName()
        {
            // Needs a live request: HttpContext.Current is dereferenced without a check, as in
            // every method here except HasCurrentInformation.
            return HttpContext.Current.Server.MachineName;
        }

        public bool HasCurrentInformation()
        {
            // Checks HttpContext.Current first, so a call outside a request returns false instead
            // of throwing; true means SetPolicyProduct stored a matching product.
            return HttpContext.Current != null && HttpContext.Current.Items["PolicyProduct"] != null;
        }

        public int? GetCaseId()
        {
            // Reads the PortfolioId item, the same one GetPortfolioId reads, so both return the
            // same value.
            if (HttpContext.Current.Items["PortfolioId"] != null)
            {
                return (int?)HttpContext.Current.Items["PortfolioId"];
            }

            return null;
        }

        public bool IsEApp()
        {
            // Always false here, whatever EAppMode holds.
            return false;
        }

        /// <summary>
        /// Same reading of the request items as the core's HttpContextCurrentInformationService.
        /// </summary>
        public int? EAppMode()
        {
            return HttpContext.Current.Items["EAppMode"] != null ? (int?)HttpContext.Current.Items["EAppMode"] : null;
        }

        public bool IsPolicyServicing()
        {
            // The null check short-circuits before the unboxing cast, so a missing item gives
            // false rather than an exception.
            return HttpContext.Current.Items["IsPolicyServicing"] != null && (bool)HttpContext.Current.Items["IsPolicyServicing"];
        }

        public FendeVan.Core.Workflows.CurrentInformation.PolicyContextInformation GetPolicyContextInformation(int policyId)
        {
            if (HttpContext.Current.Items["PolicyContextInformation"] != null)
            {
                // First throws InvalidOperationException when the stored list has no entry for
                // policyId; null comes back only when no list was stored at all.
                return ((System.Collections.Generic.IList<FendeVan.Core.Workflows.CurrentInformation.PolicyContextInformation>)HttpContext.Current.Items["PolicyContextInformation"]).First(p => p.PolicyId == policyId);
            }

            return null;
        }

        public int? GetPortfolioId()
        {
            if (HttpContext.Current.Items["PortfolioId"] != null)
            {
                return (int?)HttpContext.Current.Items["PortfolioId"];
            }

            return null;
        }

        public int? GetPolicyId()
        {
            if (HttpContext.Current.Items["PolicyId"] != null)
            {
                return (int?)HttpContext.Current.Items["PolicyId"];
            }

            return null;
        }

        public string GetProductCode()
        {
            // There is no null check: before any SetProductCode call, ToString throws
            // NullReferenceException, and after a blank code it returns "".
            return HttpContext.Current.Items["ProductCode"].ToString();
        }

        public PolicyProduct GetPolicyProduct()
        {
            if (HttpContext.Current.Items["PolicyProduct"] == null)
            {
                throw new InvalidOperationException("SetPolicyProduct() doit être appelé avant le premier appel à GetPolicyProduct()");
            }

            // The throw above covers both null cases: the item was never set, or SetPolicyProduct
            // found no default product for the code.
            return (PolicyProduct)HttpContext.Current.Items["PolicyProduct"];
        }
        public void SetPolicyProduct(string productCode)
        {
            // The platform's product is its DEFAULT product, the one SetCurrentInformationHelper
            // puts under the same item (044's ObtenirProduitPourCodePateforme), not its families,
            // configuration or catalogue (the repository's order is none); type codes are numbers.
            HttpContext.Current.Items["PolicyProduct"] = policyProductsRepository.PolicyProducts.FirstOrDefault(f => f.ProductCode == productCode
                && f.PolicyProductTypeCode.Attributes.tc == ((int)PolicyProductType.DEFAULT).ToString());
        }

        public PolicyProductGroupCode? GetPolicyProductGroupCode()
        {
            // Goes through GetPolicyProduct, so it throws the same way when no product was set.
            return GetPolicyProductConfiguration().PolicyProductGroupCode;
        }

        public PolicyProductConfiguration GetPolicyProductConfiguration()
        {
            // The cast requires the product's OLifEExtension to be a PolicyProductOLifEExtension;
            // any other type throws InvalidCastException.
            return ((PolicyProductOLifEExtension)GetPolicyProduct().OLifEExtension).PolicyProductConfiguration;
        }

        public T GetPolicyProductManager<T>() where T : IBasePolicyProductManager
        {
            // The factory is handed the current product, so the manager returned depends on what
            // SetPolicyProduct stored.
            return policyProductManagerFactory.Get<T>(GetPolicyProduct());
        }

        /// <summary>
        /// The core's insured code (its insured mapper, the birth date updater) asks the policy's age
        /// method; an IPA age is a coverage's (049's IMethodeCalculAge): that of the current policy's
        /// first protection, as a guarantee takes it, else the last birthday, the age the client
        /// service gives a client (030's ObtenirClients).
        /// </summary>
        [Obsolete("Utiliser VALVIVIO.IPA.Service.Protection.Interface.Services.IProtection.ObtenirMethodeCalculAge(IPACoverageEx)")]
        public AgeCalculationMethod GetAgeCalculationMethod()
        {
            // Null when no PolicyId item is stored in this request.
            var policyId = GetPolicyId();
            using (var db = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                // AsNoTracking because the coverage is only read; the first coverage-type row for
                // the policy decides the method, and the context is disposed when the using block
                // ends.
                var protection = db.IPACoverageEx.AsNoTracking().FirstOrDefault(c => c.PolicyId == policyId && c.CoverageType == CoverageType.Coverage);
                return protection != null
                    ? FendeVanStaticKernel.GetInstance<VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMethodeCalculAge>().ObtenirMethode(protection)
                    : AgeCalculationMethod.AgeLastBirthday;
            }
        }

        public string GetAgentCode()
        {
            // A missing item returns null instead of throwing, unlike GetProductCode.
            return HttpContext.Current.Items["AgentCode"] != null ? HttpContext.Current.Items["AgentCode"].ToString() : null;
        }

        public bool IsGuestAgent()
        {
            // Comes from Autorisation, not from the request items.
            return Autorisation.EstInvite;
        }

        public AgentInformation GetCurrentAgentSync()
        {
            // Loads once per request; later calls return the cached AgentInformation.
            if (HttpContext.Current.Items["CurrentAgent"] == null)
            {
				using (var db = (IIPAFendeVanDbContext) _dbContextFactory.Get(SchemaName.Quanedor))
				{
                // Matches the agent code to the signed-in user name, ignoring case; if no row
                // matches, agent is null and the initializer below throws NullReferenceException.
                var agent = db.Agents.FirstOrDefault(x => String.Compare(x.Code, HttpContext.Current.User.Identity.Name, StringComparison.InvariantCultureIgnoreCase) == 0);

				// Roles starts as an empty list; this loader fills no roles.
				HttpContext.Current.Items["CurrentAgent"] = new AgentInformation
				{
					AgentId = agent.AgentId,
					AgentFirstName = agent.FirstName,
					AgentLastName = agent.LastName,
					Code = agent.Code,
					Roles = new System.Collections.Generic.List<FendeVan.Core.Workflows.Roles.Common.RoleInformation>(),
					UserGroup = agent.UserGroup
				};
				}
            }

            return (AgentInformation)HttpContext.Current.Items["CurrentAgent"];
        }

        /// <summary>
        /// Shares the "CurrentAgent" cache key with GetCurrentAgentSync, so whichever method runs first
        /// in a request decides which loader filled the value.
        /// </summary>
        public async Task<AgentInformation> GetCurrentAgent()
        {
            if (HttpContext.Current.Items["CurrentAgent"] == null)
            {
                // A null result is stored as null, so the check above loads again on the next
                // call.
                var agentInformation = await this.agentQueryHelper.AgentFromCodeAsync(HttpContext.Current.User.Identity.Name);
                HttpContext.Current.Items["CurrentAgent"] = agentInformation;
            }

            return (AgentInformation)HttpContext.Current.Items["CurrentAgent"];
        }

        public bool IsDesktopMode
        {
            get
            {
                var desktopMode = ConfigurationManager.AppSettings["DesktopMode"] ?? "false";
                // A missing key defaults to "false"; any other value counts as desktop mode. For
                // example, "FALSE" gives false, while "true" or "1" gives true.
                return !desktopMode.Equals("false", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public void SetProductCode(string productCode)
        {
            if (string.IsNullOrWhiteSpace(productCode))
            {
                // A blank or whitespace code is stored as "" and no product lookup runs, so any
                // PolicyProduct item already stored stays in place.
                HttpContext.Current.Items["ProductCode"] = "";
            }
            else
            {
                HttpContext.Current.Items["ProductCode"] = productCode;

                // Runs after the code is stored, so GetProductCode and GetPolicyProduct refer to
                // the same code whenever a product is found.
                SetPolicyProduct(productCode);
            }
        }
    }
}
