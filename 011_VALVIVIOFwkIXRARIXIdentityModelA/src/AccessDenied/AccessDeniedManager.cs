/*
 * Records a refused access. LogAccessDenied builds an AccessDeniedEntity from the caller's claims
 * identity and the action name, then hands it to AccessDeniedRepository, which inserts one row.
 * LogAccessDenied is the entry point and wraps this whole path so that no failure reaches its
 * caller. CreateAccessDeniedEntity is public and can also be called alone to get the entity
 * without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.AccessDenied
{
    public sealed class AccessDeniedManager
    {
        /// <summary>
        /// Logue l'accès refusé à base de données de l'IDC
        /// </summary>
        public static void LogAccessDenied(ClaimsIdentity callerIdentity, string actionName)
        {
            try
            {
                Tracing.Information(System.Reflection.MethodBase.GetCurrentMethod().Name, "Tentative d'inscription du déni d'accès à la BD de l'IDC.");

                // Ping calls are never recorded: for them nothing is built or written, yet the
                // success trace below is still emitted.
                if (!"http://valvivio/infrastructure/Ping".Equals(actionName))
                {
                    // The identity is read here inside the try, so a null identity ends in the
                    // catch below and not in the caller.
                    AccessDeniedEntity entity = CreateAccessDeniedEntity(callerIdentity, actionName);

                    AccessDeniedRepository repository = new AccessDeniedRepository();
                    repository.InsertAccessDenied(entity);
                }

                Tracing.Information(System.Reflection.MethodBase.GetCurrentMethod().Name, "Inscription avec succès du déni d'accès à la BD de l'IDC.");
            }
            catch (Exception ex)
            {
                // Any exception, whether from a null identity or a database failure, is traced
                // twice and swallowed, so a failure to log never changes the outcome for the
                // caller.
                Tracing.Erreur(System.Reflection.MethodBase.GetCurrentMethod().Name, ex, "Erreur technique lors de l'inscription du déni d'accès à la BD de l'IDC.");
                Tracing.Exception(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Builds the entity only; it neither writes nor traces. It throws when callerIdentity is
        /// null, because Name and Claims are read from it.
        /// </summary>
        public static AccessDeniedEntity CreateAccessDeniedEntity(ClaimsIdentity callerIdentity, string actionName)
        {
            List<string> actorsList = callerIdentity.GetFlattenedActorNamesHierarchy();

            // Example: actors ["a", "b"] give DoubleActors true, LastActor "b" and Actors "a;b"; a
            // single actor ["a"] gives DoubleActors false, LastActor taken from the identity's
            // Name and Actors "a"; an empty list gives Actors null.
            bool isDoubleActors = actorsList.Count > 1;
            string lastActor = isDoubleActors ? actorsList.Last() : callerIdentity.Name;
            string chaineActors = actorsList.Any() ? string.Join(";", actorsList.ToArray()) : null;
            // Only the first claim of this type is used. Without such a claim the application code
            // stays null, which the repository stores as a database null.
            Claim originalAppClaim = callerIdentity.Claims.FirstOrDefault(x => x.Type == "http://schemas.valvivio.ca/ixrarix/2011/01/identity/claims/Originalapplication");
            string codeApplication = originalAppClaim != null ? originalAppClaim.Value : null;

            AccessDeniedEntity entity = new AccessDeniedEntity()
            {
                ActionName = actionName,
                UserIdentity = callerIdentity.Name,
                DoubleActors = isDoubleActors,
                LastActor = lastActor,
                Actors = chaineActors,
                ApplicationCode = codeApplication
            };
            return entity;
        }
    }
}
