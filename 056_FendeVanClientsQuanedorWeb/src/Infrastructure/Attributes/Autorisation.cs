/*
 * MVC authorization filter: a request passes only when the current user's profile holds at least
 * one of the feature names given to the attribute. The profile comes from the IContexteUtilisateur
 * service resolved through the Ninject kernel on each request. Each stacked instance checks its
 * own list.
 */
using FendeVan.Clients.Quanedor.Web.App_Start;
namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Attributes
{
    using System;
    using System.Linq;
    using System.Web.Mvc;
    using global::Ninject;
    using FendeVan.Clients.Quanedor.Core.Models;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class Autorisation : FilterAttribute, IAuthorizationFilter
    {
        private string[] _fonctionnalitesPermises = new string[] { };
        public Autorisation(params string[] fonctionnalitesPermises)
        {
            _fonctionnalitesPermises = fonctionnalitesPermises;
        }
        public virtual void OnAuthorization(AuthorizationContext filterContext)
        {
            var kernel = NinjectWebCommon.GetKernel();
            var contexteUtilisateurService = kernel.Get<Core.Interfaces.IContexteUtilisateur>();
            var utilisateur = contexteUtilisateurService.ObtenirProfilUtilisateur();
            if (filterContext == null)
            {
                throw new ArgumentNullException("filterContext");
            }

            // An empty list never matches, so every user is refused. With names ("A", "B") and
            // user features ("B"), the check passes.
            if (!utilisateur.Fonctionnalites.Any(f=>_fonctionnalitesPermises.Contains(f)))
            {
                HandleUnauthorizedRequest(filterContext);
            }
        }

        protected virtual void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            var context = filterContext.HttpContext;
            var request = context.Request;
            var response = context.Response;

            // For AJAX calls, forms authentication is told not to turn the 401 into a login
            // redirect, so the script gets the status itself.
            if (request.IsAjaxRequest())
                response.SuppressFormsAuthenticationRedirect = true;

            filterContext.Result = new HttpUnauthorizedResult();
        }
    }
}
