/*
 * HTTP module that inspects each request at BeginRequest and routes it to JWT handling. POST
 * requests carrying a wresult form field go to AuthentificationJwt.TraiterRetourThinktecture.
 * Other requests on a configured anonymous route go to TraiterSecuriteAnonyme. GET requests
 * referred from a configured federation domain get a reinitialiserSession cookie. Routes and
 * domains come from application settings, and any exception is traced, so it never fails the
 * request.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Web
{
    using System;
    using System.Web;
    using VALVIVIO.Fwk.IXRARIX.IdentityModel.Utility;

    public class TokenTransformModule : IHttpModule
    {
        #region "Constructeurs"

        public TokenTransformModule()
        {
        }

        #endregion

        #region "Méthodes publiques"

        public void Init(HttpApplication context)
        {
            // Only BeginRequest is hooked, so this work runs before the pipeline's authentication
            // stage.
            context.BeginRequest += BeginRequestReceiver;
        }

        public void Dispose()
        {
        }

        #endregion

        #region "Méthodes privées"

        /// <summary>
        /// Intercepter le request du fédérateur pour faire un traitement avant le fonctionnement du module
        /// </summary>
        private void BeginRequestReceiver(object source, EventArgs e)
        {
            try
            {
                HttpApplication context;

                // A source that is not an HttpApplication makes this cast throw, and the catch
                // below traces it.
                context = (HttpApplication)source;

                AuthentificationJwt authentificationJwt = new AuthentificationJwt();

                if (context != null)
                {
                    if (context.Request.RequestType == "POST")
                    {
                        // Unvalidated reads the field without request validation, which could
                        // otherwise reject a value containing markup.
                        if (context.Request.Unvalidated["wresult"] != null)
                        {
                            Tracing.VerboseAvecDescription("BeginRequestReceiver", "Login extranet - Début traitement", "");
                            // Jeton Thinktecture
                            authentificationJwt.TraiterRetourThinktecture(context);
                            Tracing.VerboseAvecDescription("BeginRequestReceiver", "Login extranet - Fin traitement", "");
                        }
                    }
                    else
                    {
                        // Utilisation du cookie pour l'anonymat
                        if (EstSessionAnonyme(context))
                        {
                            authentificationJwt.TraiterSecuriteAnonyme(context);
                        }
                        // Jeton de l'idp après l'authentification
                        else if (EstProvenanceFederation(context))
                        {
                            // Soumettre un cookie pour exécuter la redirection sur le controlleur connexion/i
                            // pour refaire un appel vers le VALVIVIO validation et avoir une lecture du nouveau Cookie nous permettant d'avoir les justes permissions VALVIVIO
                            CreerCookieReinitialisationSession(context);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tracing.Error(
                    System.Reflection.MethodBase.GetCurrentMethod().Name, ex, "Erreur sur le module HTTP pour la zone sécurisée VALVIVIO.");
            }
        }

        private static bool EstSessionAnonyme(HttpApplication context)
        {
            // Compares only the path, so a query string never affects the match.
            return My.MySettingsProperty.Settings.RoutesSessionAnonyme.Contains(context.Request.Url.AbsolutePath);
        }

        private void CreerCookieReinitialisationSession(HttpApplication context)
        {
            // No expiry is set, so the browser keeps this cookie only for its session.
            context.Response.AppendCookie(new HttpCookie("reinitialiserSession", "true"));
        }

        private bool EstProvenanceFederation(HttpApplication context)
        {
            // Entries are separated by ';'. For example, "idp1;idp2" gives two entries, and a
            // trailing ';' adds an empty entry that no host matches.
            string[] laListeDomainesDeconfiances =
                My.MySettingsProperty.Settings.domainesFederation.Split(';');

            // The referrer's host must equal an entry exactly, so a subdomain, or an entry with a
            // port or spaces, does not match. The null check runs first, so UrlReferrer.Host is
            // never read when there is no referrer.
            return context.Request.RequestType == "GET"
                && context.Request.UrlReferrer != null
                && Array.FindIndex(laListeDomainesDeconfiances,
                                             s => s == context.Request.UrlReferrer.Host) > -1;
        }

        #endregion
    }
}
