/*
 * Decides whether a claims identity may reach a named resource, based on the identity's origin
 * domain and on the resource's cached entry-point requirements. The constructor reads the
 * application-name claim and the origin-domain claim once and keeps them, with the identity, in
 * fields that every IsAuthorized call reuses. IsAuthorized looks the resource up in
 * Caching.RessourceAttributes and returns true when the current mode needs no entry point.
 * Otherwise it fetches PointEntreeCollection and hands the decision to the intranet or extranet
 * entry-point authorizer.
 */
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.IXRARIXHeader;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility;
using System;
using System.Linq;
using System.Reflection;
using System.Security.Claims;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.ContextAuthorization
{
    internal class ContextAuthorizationManager
    {
        /// <summary>
        /// True only when the origin-domain claim is exactly "AD Authority"; a missing claim or any
        /// other value leaves it false, which means extranet mode.
        /// </summary>
        private bool mIndIntranet;
        /// <summary>
        /// Stays null when the identity has no application claim, and is still passed to both
        /// authorizers in that case.
        /// </summary>
        private string mNomPhysiqueApplication;
        ClaimsIdentity mClaimsIdentity;

        public ContextAuthorizationManager(ClaimsIdentity claimsIdentity)
        {
            mClaimsIdentity = claimsIdentity;
            // The Any check guards First, which would throw when no claim matches; when several
            // claims share this type, the first in enumeration order wins.
            if (mClaimsIdentity.Claims.Any(x => x.Type == "http://schemas.valvivio.ca/ixrarix/2011/01/identity/claims/application"))
            {
                mNomPhysiqueApplication = mClaimsIdentity.Claims.First(x => x.Type == "http://schemas.valvivio.ca/ixrarix/2011/01/identity/claims/application").Value;
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Nom physique de l'application : {0}", mNomPhysiqueApplication);
            }
            else
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Aucun nom physique d'application retrouvé.");
            }

            if (mClaimsIdentity.Claims.Any(x => x.Type == "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/domaineOrigine"))
            {
                string vDomaineOrigine = mClaimsIdentity.Claims.First(x => x.Type == "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/domaineOrigine").Value;
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Domaine d'origine : {0}", vDomaineOrigine);
                // String == is ordinal and case-sensitive, so a value such as "ad authority"
                // leaves the caller in extranet mode.
                if (vDomaineOrigine == "AD Authority")
                {
                    mIndIntranet = true;
                }
            }
            else
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Aucun domaine d'origine retrouvé.");
            }
        }

        public bool IsAuthorized(string targetRessource)
        {
            Caching.RessourceAttributesInfo vRessourceAttributesInfo = null;

            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Vérification de l'autorisation de contexte en mode actif.");
            
            // An unknown resource is refused before the mode is considered.
            if (!Caching.RessourceAttributes.TryGetRessource(nomPhysiqueRessource: targetRessource, ressource: ref vRessourceAttributesInfo))
            {
                Tracing.ErreurFonctionnelle("Ressource non retrouvée : {0}", targetRessource);
                return false;
            }

            // Si l'autorisation ne requiert pas d'accès via les points d'entrées ou si on n'a pas à effectuer une vérification pour le mode actif
            if ((mIndIntranet && !vRessourceAttributesInfo.IndRequiertPTEIntranet) || (!mIndIntranet && !vRessourceAttributesInfo.IndRequiertPTEExtranet))
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Autorisation qui ne requiert pas de points d'entrées.");
                return true;
            }

            // L'autorisation requiert un accès par les points d'entrées et la vérification du principal doit être effectué selon le mode actif
            else
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "Autorisation qui requiert des points d'entrées.");

                // La ressource demande un accès via des points d'entrées internes et nous sommes présentement en mode intranet
                if (mIndIntranet)
                {
                    Tracing.Information(MethodBase.GetCurrentMethod().Name, "Appel intranet");

                    // Faire le mécanisme de vérification pour l'accès intranet s'il reste des points d'entrées à vérifier
                    if (vRessourceAttributesInfo.IndRequiertPTEIntranet)
                    {
                        Tracing.Information(MethodBase.GetCurrentMethod().Name, "Autorisation qui requiert un point d'entrée intranet.");

                        IXRARIXAuthorizationPointEntreeIntranet vIXRARIXAuthorizationPointEntreeIntranet = null;

                        PointEntreeCollection vListePointEntree = PointEntreeCollection.Get();
                        vIXRARIXAuthorizationPointEntreeIntranet = new IXRARIXAuthorizationPointEntreeIntranet();
                        // The intranet check receives the resource name, whereas the extranet
                        // check receives the cached resource attributes object.
                        if (vIXRARIXAuthorizationPointEntreeIntranet.AutoriserAccesDossiersUtilisateurInterne(mNomPhysiqueApplication, targetRessource, mClaimsIdentity, vListePointEntree))
                        {
                            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Autorisation de l'accès au dossier d'un utilisateur interne réussi.");
                            return true;
                        }
                    }
                }

                // La ressource demande un accès via des points d'entrées externes et nous sommes présentement en mode extranet
                else
                {
                    Tracing.Information(MethodBase.GetCurrentMethod().Name, "Appel extranet");

                    // Faire le mécanisme de vérification pour l'accès extranet s'il reste des points d'entrées à vérifier
                    if (vRessourceAttributesInfo.IndRequiertPTEExtranet)
                    {
                        Tracing.Information(MethodBase.GetCurrentMethod().Name, "Autorisation qui requiert un point d'entrée extranet.");

                        PointEntreeCollection vListePointEntree = PointEntreeCollection.Get();
                        IXRARIXAuthorizationPointEntreeExtranet vIXRARIXAuthorizationPointEntreeExtranet = new IXRARIXAuthorizationPointEntreeExtranet();
                        if (vIXRARIXAuthorizationPointEntreeExtranet.AutoriserAccesDossiersUtilisateurExterne(mNomPhysiqueApplication, vRessourceAttributesInfo, mClaimsIdentity, vListePointEntree))
                        {
                            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Autorisation de l'accès au dossier d'un utilisateur extranet réussi.");
                            return true;
                        }
                    }
                }
                // Reached when the selected authorizer denies access, and in that case nothing is
                // traced for the denial.
                return false;
            }
        }

    }
}
