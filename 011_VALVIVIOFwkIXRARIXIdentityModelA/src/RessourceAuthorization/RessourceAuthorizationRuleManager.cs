/*
 * Decides whether a claims identity may reach a resource. Each check first calls CreateRules,
 * which fills the shared fields. When the identity has a chain of at least two actors, those
 * fields hold the last actor's role claims; otherwise they hold allow and deny rules from the
 * identity's own resAllow and resDeny claims. isActiveAuthorized then either asks the repository
 * with those roles or takes the first rule whose resource equals the target. isPassiveAuthorized
 * keeps only web rules, scores them with PassiveMatchingRule, sorts them with SortMatchingRules
 * and returns the verdict of the highest-ranked one.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Text.RegularExpressions;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.IXRARIXHeader;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.RessourceAuthorization
{
    public class RessourceAuthorizationRuleManager
    {
        private bool mAuthorizeOnActor;
        private List<IRessourceAuthorizationRule> mRules;
        private List<string> mRoles;

        private Regex ressourceTypeRegex;

        /// <summary>
        /// Resources starting with urn or http count as service resources, and every other resource
        /// is a web path. The prefix test is case-sensitive.
        /// </summary>
        private Func<IRessourceAuthorizationRule, bool> isRessourceTypeSAF;
        private Func<IRessourceAuthorizationRule, bool> isRessourceTypeWEB;

        public RessourceAuthorizationRuleManager()
        {
            ressourceTypeRegex = new Regex("^(urn|http)", RegexOptions.Compiled);
            isRessourceTypeSAF = x => { return ressourceTypeRegex.IsMatch(x.Ressource); };
            isRessourceTypeWEB = x => { return !ressourceTypeRegex.IsMatch(x.Ressource); };
            mRules = new List<IRessourceAuthorizationRule>();
        }

        public virtual List<IRessourceAuthorizationRule> Rules
        {
            get
            {
                return mRules;
            }
        }

        private void CreateRules(ClaimsIdentity claimsIdentity)
        {
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Création des règles d'autorisation.");

            bool lAuthorizeOnActor = false;            
            // The actor branch is taken only when GetLastActor finds at least two levels of
            // actors; with none or one, rules come from the identity itself.
            ClaimsIdentity lLastActor = GetLastActor(claimsIdentity, ref lAuthorizeOnActor);

            if (lAuthorizeOnActor)
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Autorisation sur l'Actor : {0}.", lLastActor.Name);

                mAuthorizeOnActor = true;
                mRoles = new List<string>();

                // Only claims whose type equals the role type, ignoring case, become roles. A last
                // actor with no role claims leaves the list empty, which later denies access.
                foreach (Claim lClaim in lLastActor.Claims)
                    if (string.Compare(lClaim.Type, IXRARIXClaimTypes.Role, true) == 0)
                        mRoles.Add(lClaim.Value);
            }
            else
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Autorisation sur l'identité courrante : {0}.", claimsIdentity.Name);

                // Rules keep the order of the claims, and that order decides the winner in active
                // mode, where the first exact match returns.
                foreach (Claim lClaim in claimsIdentity.Claims)
                {
                    if (string.Compare(lClaim.Type, IXRARIXClaimTypes.ResAllow, true) == 0)
                        mRules.Add(new RessourceAuthorizationRule(lClaim.Value, true));

                    if (string.Compare(lClaim.Type, IXRARIXClaimTypes.ResDeny, true) == 0)
                        mRules.Add(new RessourceAuthorizationRule(lClaim.Value, false));
                }
            }
        }

        private ClaimsIdentity GetLastActor(ClaimsIdentity identity, ref bool authorizeOnActor)
        {
            int lCount;
            ClaimsIdentity lLastActor = identity;
            lCount = 0;
            authorizeOnActor = false;

            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Début du parcours des Actors");
            
            // Counts the Actor links from the identity to the innermost actor. Example: user, then
            // service A, then service B gives a count of 2, so authorizeOnActor becomes true and B
            // is returned.
            while (lLastActor.Actor != null)
            { 
                lLastActor = lLastActor.Actor;
                lCount = lCount + 1;
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Nom de l'Actor : {0} ", lLastActor.Name);
            }
            
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Fin du parcours des Actors");

            // With no actor, null is returned, and the caller never dereferences it because
            // authorizeOnActor stays false.
            if (lCount == 0)
                return null;

            if (lCount >= 2)
                authorizeOnActor = true;

            return lLastActor;
        }

        public bool isActiveAuthorized(ClaimsIdentity claimsIdentity, string targetRessource)
        {
            CreateRules(claimsIdentity);

            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Vérification de l'autorisation en mode actif.");

            if (mAuthorizeOnActor)
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Authorisation sur l'Actor");
                return IsAuthorizedByActor(targetRessource);
            }
            else
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Authorisation sur l'identité courrant.");

                // Rules are tried in claim order and the first exact case-insensitive match
                // decides, so an allow and a deny for the same resource resolve by whichever claim
                // came first.
                foreach (IRessourceAuthorizationRule lRule in Rules)
                {
                    IRessourceAuthorizationRule lMatchingRule = lRule.ActiveMatchingRule(targetRessource);
                    if (lMatchingRule != null)
                    {
                        Tracing.Information(MethodBase.GetCurrentMethod().Name, "Règle d'autorisation retrouvée.");
                        return lMatchingRule.IsAuthorized;
                    }
                }

                // When no rule matches, access is denied.
                Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Aucune règle d'autorisation n'a été trouvé pour la ressource : {0}. ", targetRessource);

                return false;
            }
        }

        public bool isPassiveAuthorized(ClaimsIdentity claimsIdentity, string targetRessource)
        {
            CreateRules(claimsIdentity);

            // Unlike the active check, this one never consults the actor's roles; it only uses the
            // resource rules.
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Filtrage des ressources de service d'affaire.");

            IEnumerable<IRessourceAuthorizationRule> lWebOrAPIRuleOnly = Rules.Where(isRessourceTypeWEB);

            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Vérification de l'autorisation en mode passif.");

            List<IRessourceAuthorizationRule> lMatchingRules = new List<IRessourceAuthorizationRule>();

            foreach (IRessourceAuthorizationRule lRule in lWebOrAPIRuleOnly)
            {
                // PassiveMatchingRule stores each rule's score in Priority as a side effect. The
                // sort below reads those scores, so this loop must run before it.
                if (lRule.PassiveMatchingRule(targetRessource) != -1)
                    lMatchingRules.Add(lRule);
            }

            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Trie des règles par ordre de priorité.");

            // Ascending order puts the most specific rule last, and Last() picks it. Example: for
            // request api/clients/42 with allow ~/ (0), deny api (1) and allow api/clients (2),
            // the last rule is the allow. For api/orders, only ~/ and api match, so the deny wins.
            lMatchingRules.Sort(new Comparison<IRessourceAuthorizationRule>(this.SortMatchingRules));

            if (lMatchingRules.Count == 0)
            {
                Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Aucune règle n'est valide.");
                return false;
            }

            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Utilisation de la règle la plus prioritaire dont la valeur est : {0}", lMatchingRules.Last().IsAuthorized);

            return lMatchingRules.Last().IsAuthorized;
        }

        /// <summary>
        /// Rules are ordered by Priority, then deny before allow at equal priority, so the allow
        /// ends up last and wins a tie. Rules equal on both keys return 0. Their order after the
        /// unstable List.Sort doesn't matter, because only IsAuthorized is read from the winner.
        /// </summary>
        public virtual int SortMatchingRules(IRessourceAuthorizationRule x, IRessourceAuthorizationRule y)
        {
            int lReturnValue=default(int);

            if (x.Priority < y.Priority)
                lReturnValue = -1;
            else if (x.Priority > y.Priority)
                lReturnValue = 1;
            else if (x.Priority == y.Priority)
                if (x.IsAuthorized && !y.IsAuthorized)
                    lReturnValue = 1;
                else if (!x.IsAuthorized &&  y.IsAuthorized)
                    lReturnValue = -1;
                else if (x.IsAuthorized == y.IsAuthorized)
                    lReturnValue = 0;

            return lReturnValue;
        }

        private bool IsAuthorizedByActor(string targetRessource)
        {
            // An actor without roles is denied without a repository call. Otherwise, the
            // repository's answer for the target and the role list is returned unchanged.
            if ((mRoles == null) || (mRoles.Count == 0))
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "L'Actor n'a aucun rôle.");
                return false;
            }
            else
            {
                IXRARIXRepository lIXRARIXRepository = new IXRARIXRepository();
                return lIXRARIXRepository.GetDroitAccesRessourceByListeRoles(targetRessource, mRoles);
            }
        }
    }
}
