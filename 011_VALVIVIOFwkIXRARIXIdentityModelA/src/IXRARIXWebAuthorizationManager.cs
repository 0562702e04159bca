/*
 * Decides whether a request may reach a resource. CheckAccess reads the principal's first identity
 * and the path of the first resource value, lets an unauthenticated identity through without
 * checking any rule, and otherwise grants access only when a new
 * RessourceAuthorizationRuleManager's passive match allows that path; both outcomes are traced.
 */
using System;
using System.IdentityModel.Services;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.RessourceAuthorization;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility;
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization
{
	public class IXRARIXWebAuthorizationManager : ClaimsAuthorizationManager
	{
		#region Public Methods

		/// <summary>
		/// Cette méthode verifie que l'utilisateur authentifié a le droit d'accéder à la ressource demandée.
		/// </summary>
		public override bool CheckAccess(AuthorizationContext context)
		{
			ClaimsIdentity objClaimsIdentity = null;
			string path = null;

			// Only the first identity is examined; First throws if the principal has none.
			objClaimsIdentity = context.Principal.Identities.First();

			var uri = new UriBuilder(context.Resource.First().Value);
			path = uri.Path;

			// si l'utilisateur n'est pas authentifié, on authorise.
			// il n'y a pas besoin de vérifier le matching des ressources.
			if (!objClaimsIdentity.IsAuthenticated)
			{
				Tracing.Information(MethodBase.GetCurrentMethod().Name, "L'utilisateur n'est pas authentifié, donc l'accès est alloué.");
				return true;
			}
			else
			{
				var ressourceAuthorizationRuleManager = new RessourceAuthorizationRuleManager();

				//si le match passif retourne faux => acces refusé
				if (!ressourceAuthorizationRuleManager.isPassiveAuthorized(objClaimsIdentity, path))
				{
					Tracing.ErreurFonctionnelle(MethodBase.GetCurrentMethod().Name, "Accès refusé à la ressource : {0}", path);
					return false;
				}

				Tracing.Information(MethodBase.GetCurrentMethod().Name, "Accès autorisé à la ressource : {0}", path);
				return true;
			}
		}
		#endregion

	}
}
