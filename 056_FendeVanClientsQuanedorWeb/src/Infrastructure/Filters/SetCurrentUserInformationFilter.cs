/*
 * Runs before and after each MVC action to set up per-request user and policy context and to
 * enforce policy access. For an authenticated user it stores the agent code, loads the agent and
 * works out which policy the request targets. That policy comes from action parameters, route
 * values or input models, and is then checked for access. The results go into
 * HttpContext.Current.Items, where later steps read them back, so the order of steps matters: the
 * policy context is set before portfolio authorization reads the stored "PolicyId".
 * Unauthenticated requests pass through untouched.
 */
using System;
using Newtonsoft.Json;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Agents.Queries;
using Common.Logging;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Filters
{
    public class SetCurrentUserInformationFilter : IActionFilter
    {
        private readonly ILog _log = LogManager.GetLogger(typeof(SetCurrentInformationHelper));
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IMediator _mediator;
        private readonly ISetCurrentInformationHelper _setCurrentInformationHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public SetCurrentUserInformationFilter(IMediator mediator, ISetCurrentInformationHelper setCurrentInformationHelper, ICurrentInformationService currentInformationService, IConfigurationProduit serviceConfigurationProduit, IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _setCurrentInformationHelper = setCurrentInformationHelper;
            _currentInformationService = currentInformationService;
            _serviceConfigurationProduit = serviceConfigurationProduit;
        }

        /// <summary>
        /// A 401 HttpException thrown by the action is marked handled and becomes an
        /// HttpUnauthorizedResult, so the client gets a plain 401 instead of an error page; any
        /// other exception is left to propagate.
        /// </summary>
        public void OnActionExecuted(ActionExecutedContext filterContext)
        {
            if ((filterContext.Exception as HttpException)?.GetHttpCode() == 401)
            {
                filterContext.ExceptionHandled = true;
                filterContext.Result = new HttpUnauthorizedResult();
            }
        }

        /// <summary>
        /// Any branch that assigns filterContext.Result short-circuits the action; the branches
        /// that reach the EApp and agent steps are those where resultatAccesPolice is true.
        /// </summary>
        public void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                // The agent code is stored before the logging call and the agent lookup, so it is
                // already in Items if either of them fails.
                HttpContext.Current.Items["AgentCode"] = HttpContext.Current.User.Identity.Name;



                Log(filterContext);
                // The agent is looked up by the login name, and its AgentId, Code, names and
                // UserGroup are all used further down.
                var response = _mediator.RequestThrow(new AgentQuery { AgentCode = HttpContext.Current.User.Identity.Name });

                var agent = response.Data.Agent;


                var policyId = GetPolicyId(filterContext);

                // Rejects the request with a 401 when a FieldChangeInputModel argument names a
                // different policy than the one resolved for the request.
                if (!ValiderFieldChangeInputModel(policyId, filterContext))
                {
                    filterContext.Result = new HttpUnauthorizedResult();
                }
                else
                {
                    var validationValeur = new IPAPolicyAccessQueryResponse();
                    var resultatAccesPolice = false;

                    if (policyId != null)
                    {
                        // Requests handled by RechercheController or RepresentantController skip
                        // the access query. validationValeur then stays the freshly built
                        // response, so the context is set from the policy id alone.
                        resultatAccesPolice = filterContext.Controller is RechercheController || filterContext.Controller is RepresentantController;


                        if (!resultatAccesPolice)
                        { //requête si l'utilisateur a le droit d'accéder à cette police
                            validationValeur = ValiderAccesPolice(policyId, agent.AgentId);
                            resultatAccesPolice = validationValeur.AAcces;
                        }

                        if (resultatAccesPolice)
                        {


                            // When the access query returned the policy object, the context is
                            // built from it; otherwise it is built from the id, and an id of 0
                            // sets no context.
                            if (validationValeur.Police == null)
                            {
                                if (policyId.Value != 0)
                                {
                                    _setCurrentInformationHelper.SetCurrentUserContext(policyId.Value);
                                }
                            }
                            else
                            {
                                _setCurrentInformationHelper.SetCurrentUserContext(validationValeur.Police);
                            }

                            // If setting the context did not place a "PolicyProduct" item, the
                            // user is sent to Initialisation/InitContexte and the return skips
                            // every later step. An id of 0 never redirects: it only stores
                            // "PolicyId" = 0.
                            if (HttpContext.Current.Items["PolicyProduct"] == null && policyId != 0)
                            {

                                filterContext.Result = new RedirectToRouteResult(new System.Web.Routing.RouteValueDictionary
                                {
                                    {"Controller", "Initialisation"},
                                    {"Action", "InitContexte"}
                                });
                                return;
                            }
                            else
                            {
                                HttpContext.Current.Items["PolicyId"] = policyId;
                            }
                        }
                        else
                        {
                            // When access is refused, resultatAccesPolice stays false, so the EApp
                            // and agent steps below are skipped as well.
                            filterContext.Result = new HttpUnauthorizedResult();
                        }
                    }
                    else
                    {
                        // Requests without a policy are always allowed, and the product code falls
                        // back to the default platform from the product configuration.
                        resultatAccesPolice = true;

                        _currentInformationService.SetProductCode(_serviceConfigurationProduit.ObtenirPlateformeParDefaut().Donnees);
                    }

                    if (resultatAccesPolice)
                    {

                        // EApp requests also get their EApp context set, but only when an eAppId
                        // value is supplied; without one, only the "IsEApp" flag is stored.
                        if (IsEApp(filterContext))
                        {
                            HttpContext.Current.Items["IsEApp"] = true;

                            var eAppId = GetEAppIdFromRequestParams(filterContext);
                            if (eAppId != null)
                            {
                                _setCurrentInformationHelper.SetCurrentContextForEApp(eAppId.Value, _mediator);

                                HttpContext.Current.Items["EAppId"] = eAppId.Value;
                            }
                        }


                       
                        if (string.IsNullOrWhiteSpace(HttpContext.Current.User.Identity.Name)) return;

                        // An agent already stored earlier in the request is kept, and the queried
                        // agent is used only when the slot is empty.
                        var currentAgent = HttpContext.Current.Items["CurrentAgent"];
                        if (currentAgent == null)
                        {
                            HttpContext.Current.Items["CurrentAgent"] = agent;
                        }

                        
                        // The stored "PolicyId" is a boxed int, so the cast to int? unboxes it;
                        // when no policy was resolved, null is passed.
                        _setCurrentInformationHelper.SetCurrentAgentPortfolioAuthorized(
                                                HttpContext.Current.Items.Contains("PolicyId") ? (int?)HttpContext.Current.Items["PolicyId"] : null,
                                                agent.Code,
                                                _mediator);

                        HttpContext.Current.Items["UserFullName"] = string.Format("{0} {1}", agent.AgentFirstName, agent.AgentLastName);

                        // First connection: the agent has no business card yet (the home page asks for one).
                        using (var contexte = _dbContextFactory.Get())
                        {
                            // Runs one existence query per request on a short-lived context, which
                            // is disposed as soon as the check is done.
                            if (!contexte.BusinessCards.Any(c => c.AgentId == agent.AgentId))
                            {
                                HttpContext.Current.Items["firstconnect"] = true;
                            }
                        }

                        // Exposes the agent's user group to the view through the ViewBag.
                        filterContext.Controller.ViewBag.UserGroup = agent.UserGroup;
                    }
                }
            }
        }

        /// <summary>
        /// Only the two exception types caught below are swallowed, so a failure of those kinds
        /// while logging does not stop the action.
        /// </summary>
        private void Log(ActionExecutingContext filterContext)
        {
            try
            {
                if (CanLogActionInformation(filterContext))
                {
                    _log.Debug($"SetCurrentUserInformationFilter_OnActionExecuting - Controller: {filterContext.ActionDescriptor.ControllerDescriptor.ControllerName} - Action: {filterContext.ActionDescriptor.ActionName} - Parameters: {Json.Encode(filterContext.ActionParameters)}");
                }
                else
                {
                    _log.Debug($"SetCurrentUserInformationFilter_OnActionExecuting - Controller: {filterContext.ActionDescriptor.ControllerDescriptor.ControllerName} - Action: {filterContext.ActionDescriptor.ActionName} - Parameters: Not available");
                }
            }
            catch (System.Reflection.TargetInvocationException) { }
            catch (JsonException) { }
        }

        /// <summary>
        /// Actions carrying the SkipLoggingFilter attribute, declared directly on the action since
        /// inherit is false, have their parameters logged as "Not available" instead of being
        /// encoded.
        /// </summary>
        private bool CanLogActionInformation(ActionExecutingContext filterContext)
        {
            return !filterContext.ActionDescriptor.GetCustomAttributes(typeof(SkipLoggingFilter), false).Any();
        }

        /// <summary>
        /// Returns the mediator's access answer for the pair. It returns a response with AAcces =
        /// false when the policy id is missing or the agent id is 0.
        /// </summary>
        private IPAPolicyAccessQueryResponse ValiderAccesPolice(int? policyId, int agentId)
        {
            if (policyId.HasValue && agentId != 0)//eapp ne trigger pas la requête
            {
                var response = _mediator.Request(new IPAPolicyAccessQuery() { PolicyId = policyId.Value, AgentId = agentId });

                return response.Data;
            }
            return new IPAPolicyAccessQueryResponse() { AAcces = false };
        }

        /// <summary>
        /// Passes when there is no FieldChangeInputModel argument. Otherwise each one must carry
        /// the resolved id: with policyId 5 and a model carrying 7 the result is false, and any
        /// such model with no policy id also fails.
        /// </summary>
        private bool ValiderFieldChangeInputModel(int? policyId, ActionExecutingContext filterContext)
        {
            var fieldChangeInputModels = filterContext.ActionParameters.Values.OfType<FieldChangeInputModel>();

            if (fieldChangeInputModels.Any() && (!policyId.HasValue || fieldChangeInputModels.Any(x => x.PolicyId != policyId.Value)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The sources form an else-if chain: action parameter "policyId", then "policeId", then
        /// the same two route values, then the input models. The first key present with a non-null
        /// value decides the result. For example, "policyId" = "abc" returns null without looking
        /// at the route.
        /// </summary>
        private int? GetPolicyId(ActionExecutingContext filterContext)
        {
            int result;
            if (filterContext.ActionParameters.ContainsKey("policyId") && filterContext.ActionParameters["policyId"] != null)
            {
                if (int.TryParse(filterContext.ActionParameters["policyId"].ToString(), out result))
                {
                    return result;
                }
            }
            else if (filterContext.ActionParameters.ContainsKey("policeId") && filterContext.ActionParameters["policeId"] != null)
            {
                if (int.TryParse(filterContext.ActionParameters["policeId"].ToString(), out result))
                {
                    return result;
                }
            }
            else if (filterContext.RouteData.Values.ContainsKey("policyId") && filterContext.RouteData.Values["policyId"] != null)
            {
                if (int.TryParse(filterContext.RouteData.Values["policyId"].ToString(), out result))
                {
                    return result;
                }
            }
            else if (filterContext.RouteData.Values.ContainsKey("policeId") && filterContext.RouteData.Values["policeId"] != null)
            {
                if (int.TryParse(filterContext.RouteData.Values["policeId"].ToString(), out result))
                {
                    return result;
                }
            }
            else
            {
                // The fallback checks input models only when none of the four keys is present. The
                // first FieldChangeInputModel wins even if its PolicyId is 0; otherwise the first
                // non-zero PolicyId among ICaseSpecificInputModel arguments is used.
                var fieldChangeInputModels = filterContext.ActionParameters.Values.OfType<FieldChangeInputModel>();
                if (fieldChangeInputModels.Any())
                {
                    return fieldChangeInputModels.First().PolicyId;
                }

                var models = filterContext.ActionParameters.Values.OfType<ICaseSpecificInputModel>();
                result = models.Select(x => x.PolicyId).FirstOrDefault(x => x != 0);
                if (result != 0)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves a portfolio id from the "portfolioId" action parameter, then from the route
        /// value of the same name. As in GetPolicyId, a present but unparsable value gives null
        /// without trying later sources.
        /// </summary>
        private int? GetPortfolioId(ActionExecutingContext filterContext)
        {
            int result;
            if (filterContext.ActionParameters.ContainsKey("portfolioId") && filterContext.ActionParameters["portfolioId"] != null)
            {
                if (int.TryParse(filterContext.ActionParameters["portfolioId"].ToString(), out result))
                {
                    return result;
                }
            }
            else if (filterContext.RouteData.Values.ContainsKey("portfolioId") && filterContext.RouteData.Values["portfolioId"] != null)
            {
                if (int.TryParse(filterContext.RouteData.Values["portfolioId"].ToString(), out result))
                {
                    return result;
                }
            }
            else
            {
                var models = filterContext.ActionParameters.OfType<ICaseSpecificInputModel>();
                result = models.Select(x => x.PortfolioId).FirstOrDefault(x => x != 0);
                if (result != 0)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Any non-null route value whose text contains "EApp", ignoring case, makes the request an
        /// EApp one; "EAppSummary" and "eappView" would both match.
        /// </summary>
        private bool IsEApp(ActionExecutingContext filterContext)
        {
            _log.Debug("==== EApp ? : " + String.Join(",", filterContext.RouteData.Values.ToArray()) + " ====");
            return filterContext.RouteData.Values.Select(x => x.Value).Where(x => x != null).Any(x => x.ToString().Contains("EApp", StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// The controller's value provider supplies "eAppId" from whichever request source has it.
        /// A missing or empty value gives null, while a non-numeric value makes Convert.ToInt32
        /// throw a FormatException.
        /// </summary>
        private int? GetEAppIdFromRequestParams(ActionExecutingContext filterContext)
        {
            var result = filterContext.Controller.ValueProvider.GetValue("eAppId");
            if (result == null)
            {
                return null;
            }
            string attemptedValue = result.AttemptedValue;
            _log.Debug("EApp Id Context : " + attemptedValue);
            if (String.IsNullOrEmpty(attemptedValue))
            {
                return null;
            }

            return Convert.ToInt32(attemptedValue);
        }
    }
}
