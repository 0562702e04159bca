/*
 * Decides whether the caller may reach a requested resource or a system's entry points by reading
 * claims from the caller's identity. CheckAccess is the ClaimsAuthorizationManager override: it
 * takes the first identity and the first action value, then applies the resource rule manager and
 * after it the context manager, tracing and logging any refusal. CheckAccessPointEntree instead
 * reads the identity from the thread's current principal, copies the request into a business
 * entity and branches on the domaineOrigine claim. Intranet callers are checked by their numeric
 * user groups and all others by calling application, access type and name, and both paths end in
 * one reply holding the authorization flag and an access mode code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IdentityModel.Services;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Threading;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.DTO;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.RessourceAuthorization;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.ContextAuthorization;
using System.Security.Principal;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization
{

    /// <summary>
    /// Holds no fields, so every call creates its own rule, context and point-entree objects and no
    /// state is shared between calls.
    /// </summary>
    public class IXRARIXAuthorizationManager : ClaimsAuthorizationManager
    {

        public IXRARIXAuthorizationManager() : base()
        {
        }


        /// <summary>
        /// Vérifie si l'utilisateur peut accéder à la ressource demandée
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool CheckAccess(AuthorizationContext context)
        {
            RessourceAuthorizationRuleManager ruleManager = null;
            ContextAuthorizationManager contextManager = null;
            ClaimsIdentity claimsIdentity = null;
            String action = null;

            // Only the first identity of the principal and the first action claim are examined,
            // and an empty Identities or Action collection makes First throw
            // InvalidOperationException instead of returning a decision.
            claimsIdentity = context.Principal.Identities.First();
            action = context.Action.First().Value;

            // An identity that is not authenticated returns true at this point, before either
            // manager is created or consulted.
            if (!claimsIdentity.IsAuthenticated)
            {
                Utility.Tracing.Information(MethodBase.GetCurrentMethod().Name, "L'utilisateur n'est pas authentifié, donc l'accès est alloué.");
                return true;
            }

            // Resource rules run first, and a refusal returns before the context manager is built,
            // so context rules are only evaluated for callers that already passed the resource
            // rules.
            ruleManager = new RessourceAuthorization.RessourceAuthorizationRuleManager();

            if (!ruleManager.isActiveAuthorized(claimsIdentity, action))
            {
                Utility.Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Accès refusé à la ressource : {0}", action);
                // Both refusal paths call the same denial logger with the identity and the action,
                // so the logged record is identical and only the trace message shows which check
                // refused.
                AccessDenied.AccessDeniedManager.LogAccessDenied(claimsIdentity, action);
                return false;
            }

            contextManager = new ContextAuthorization.ContextAuthorizationManager(claimsIdentity);
            if (!contextManager.IsAuthorized(action))
            {
                Utility.Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Accès refusé via l'autorisation de contexte à la ressource : {0}", action);
                AccessDenied.AccessDeniedManager.LogAccessDenied(claimsIdentity, action);
                return false;
            }

            Utility.Tracing.Information(MethodBase.GetCurrentMethod().Name, "Accès autorisé à la ressource : {0}", action);
            return true;
        }

        /// <summary>
        /// Check si l'utilisateur peut accéder à la liste de point d'entrée demandée
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CheckAccessPointEntreeReply CheckAccessPointEntree(CheckAccessPointEntreeRequest request)
        {
            ClaimsIdentity callerIdentity;
            // indAutorise and codeModeAcces change only through the ref arguments of the intranet
            // call or the extranet return value, so an extranet reply always carries an empty
            // CodeModeAcces.
            bool indAutorise = false;
            string codeModeAcces = String.Empty;
            List<int> grpUtilistaeur;
            BusinessEntity.PointEntreeSystemeEntity listToCheck;
            CheckAccessPointEntreeReply point = null;

            //assembler la liste de PTE dans un obj
            listToCheck = AssemblerListePointEntreeRequest(request);

            //Aller chercher les informations de user
            callerIdentity = (ClaimsIdentity)Thread.CurrentPrincipal.Identity;

            // Check si l'utilisateur appelant viens de l'extranet ou de l'intranet
            // L'AD n0entribue pas le même claims selon le contexte d'exécution
            string domaine = ObtenirDomaindeOrigine(callerIdentity);
            Utility.Tracing.Information(MethodBase.GetCurrentMethod().Name, "Domaine d'origine : {0}", domaine);

            // The comparison is exact and case-sensitive, so only the value "AD Authority" selects
            // the intranet path. A missing domaineOrigine claim gives an empty string and, like
            // any other value, goes to the extranet path.
            if (domaine == "AD Authority")
            {
                Utility.Tracing.Information(MethodBase.GetCurrentMethod().Name, "Authorisation en mode intranet");

                IXRARIXAuthorizationPointEntreeIntranet ClsPointEntreeIntranet = new IXRARIXAuthorizationPointEntreeIntranet();
                // ObtenirGroupeUtils throws when the GroupeUtilisateur claim is absent, so that
                // exception leaves CheckAccessPointEntree instead of producing a reply with
                // AccesAutorise false.
                grpUtilistaeur = ObtenirGroupeUtils(callerIdentity);
                if (grpUtilistaeur.Count > 0)
                    ClsPointEntreeIntranet.AutoriserAccesPointEntreeIntranet(listToCheck, grpUtilistaeur, ref indAutorise, ref codeModeAcces);
                else
                    Utility.Tracing.Information(MethodBase.GetCurrentMethod().Name, "Aucun groupe utiliateur dans le claim {0}", "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/GroupeUtilisateur");
            }
            else
            {
                Utility.Tracing.Information(MethodBase.GetCurrentMethod().Name, "Authorisation en mode extranet");

                IXRARIXAuthorizationPointEntreeExtranet ClsPointEntreeExtranet = new IXRARIXAuthorizationPointEntreeExtranet();
                string AppCall = string.Empty;
                string typeac = string.Empty;
                string uID = string.Empty;
                // The extranet check needs the caller's name and the Originalapplication and
                // TypeAccesPE claims. Either helper throws ArgumentNullException when its claim is
                // missing, which aborts the check before the extranet class is called.
                uID = callerIdentity.Name;
                AppCall = ObtenirApplicationAppelante(callerIdentity);
                typeac = ObtenirTypeAccesPTE(callerIdentity);
                indAutorise = ClsPointEntreeExtranet.AutoriserAccesPointEntreeExtranet(AppCall, typeac, uID, listToCheck);
            }

            // The reply is built the same way on both paths, so callers always get a reply object
            // unless a claim helper or a group conversion threw earlier.
            point = AssemblerListePointEntreeReply(indAutorise, codeModeAcces);
            return point;
        }

        /// <summary>
        /// Assemble le DTO de requête afin de l'encapsuler dans l'objet envoyé à la couche BEAN
        /// </summary>
        /// <param name="request"></param>
        private BusinessEntity.PointEntreeSystemeEntity AssemblerListePointEntreeRequest(CheckAccessPointEntreeRequest request)
        {
            // A new entity is created for each call, so the point-entree classes only ever receive
            // this copy and never the request object itself.
            BusinessEntity.PointEntreeSystemeEntity listToCheck = new BusinessEntity.PointEntreeSystemeEntity();
            listToCheck.CleSysteme = request.CleSysteme;
            listToCheck.IdSysteme = request.IdSysteme;
            listToCheck.CodeTypePointEntree = request.CodeTypePointEntree;

            return listToCheck;
        }

        private CheckAccessPointEntreeReply AssemblerListePointEntreeReply(bool indAutorise, string codeModeAcces)
        {
            var reply = new CheckAccessPointEntreeReply();
            reply.AccesAutorise = indAutorise;
            reply.CodeModeAcces = codeModeAcces;

            return reply;
        }


        /// <summary>
        /// obtenir le claim Originalapplication de l'utilisteur passer en paramètre
        /// </summary>
        /// <param name="callerIdentity"></param>
        /// <returns></returns>
        private string ObtenirApplicationAppelante(ClaimsIdentity callerIdentity)
        {
            // Any and then First scan the claims twice with the same ordinal, case-sensitive type
            // match. When several claims share the type, the first one in enumeration order
            // supplies the value.
            String AppCall = String.Empty;

            if (callerIdentity.Claims.Any(
                x => String.Compare(x.Type, "http://schemas.valvivio.ca/ixrarix/2011/01/identity/claims/Originalapplication", StringComparison.Ordinal) == 0))
            {
                AppCall = callerIdentity.Claims.First(x => String.Compare(x.Type, "http://schemas.valvivio.ca/ixrarix/2011/01/identity/claims/Originalapplication", StringComparison.Ordinal) == 0).Value;
            }
            else
            {
                Utility.Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Claim {0} absent ", "http://schemas.valvivio.ca/ixrarix/2011/01/identity/claims/Originalapplication");
                throw new ArgumentNullException("Claim absent : http://schemas.valvivio.ca/ixrarix/2011/01/identity/claims/Originalapplication");
            }

            return AppCall;
        }

        /// <summary>
        /// obtenir le claim TypeAccesPE de l'utilisteur passer en paramètre
        /// </summary>
        /// <param name="callerIdentity"></param>
        /// <returns></returns>
        private string ObtenirTypeAccesPTE(ClaimsIdentity callerIdentity)
        {
            // Same lookup pattern as ObtenirApplicationAppelante, applied to the TypeAccesPE
            // claim. The local named AppCall holds the access type here.
            String AppCall = String.Empty;

            if (callerIdentity.Claims.Any(
                x => String.Compare(x.Type, "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/TypeAccesPE", StringComparison.Ordinal) == 0))
            {
                AppCall = callerIdentity.Claims.First(x => String.Compare(x.Type, "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/TypeAccesPE", StringComparison.Ordinal) == 0).Value;
            }
            else
            {
                Utility.Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Claim {0} absent ", "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/TypeAccesPE");
                throw new ArgumentNullException("Claim absent : http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/TypeAccesPE");
            }

            return AppCall;
        }

        /// <summary>
        /// Obtenir le domaine d'origine de l'utilisateur 
        /// </summary>
        /// <param name="callerIdentity"></param>
        /// <returns></returns>
        private string ObtenirDomaindeOrigine(ClaimsIdentity callerIdentity)
        {
            // Unlike the other claim helpers, a missing claim here gives String.Empty instead of
            // throwing, and the caller then treats the identity as extranet.
            string domaine;

            if (callerIdentity.Claims.Any(
                x => String.Compare(x.Type, "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/domaineOrigine", StringComparison.Ordinal) == 0))
            {
                domaine = callerIdentity.Claims.First(x => String.Compare(x.Type, "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/domaineOrigine", StringComparison.Ordinal) == 0).Value;
            }
            else
            {
                domaine = String.Empty;
            }
            return domaine;
        }

        /// <summary>
        /// Obtenir les claims groupe utilisateur 
        /// </summary>
        /// <param name="callerIdentity"></param>
        /// <returns></returns>
        private List<int> ObtenirGroupeUtils(ClaimsIdentity callerIdentity)
        {
            List<int> ListUtil;
            IEnumerable<Claim> elementsUtil = null;

            ListUtil = new List<int>();

            // The claim's presence is tested first, so a missing GroupeUtilisateur claim reaches
            // the throwing branch rather than returning an empty list.
            if (callerIdentity.Claims.Any(
                x => String.Compare(x.Type, "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/GroupeUtilisateur", StringComparison.Ordinal) == 0))
            {
                //flush le contenu des groupes 
                elementsUtil = callerIdentity.Claims.Where(x => String.Compare(x.Type, "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/GroupeUtilisateur", StringComparison.Ordinal) == 0);
                if ((elementsUtil != null) && (elementsUtil.Count() > 0))
                {
                    foreach (Claim element in elementsUtil)
                    {
                        // The invariant culture makes parsing independent of the thread's culture.
                        // A non-numeric value throws FormatException, and a value outside the int
                        // range such as "3000000000" throws OverflowException, and either one
                        // aborts the whole access check.
                        ListUtil.Add(Convert.ToInt32(element.Value, CultureInfo.InvariantCulture));
                    }
                }
            }
            else
            {
                Utility.Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Claim {0} absent ", "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/GroupeUtilisateur");
                throw new ArgumentNullException("Claim absent : http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/GroupeUtilisateur");
            }

            return ListUtil;
        }
    }
}
