/*
 * Walks a claims identity's Actor chain and returns the actors from nearest to farthest, either as
 * identities or as their names. The starting identity is never included, so an identity without an
 * Actor yields an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization
{
    internal static class IClaimsIdentityExtension
    {
        public static List<string> GetFlattenedActorNamesHierarchy(this ClaimsIdentity claimsIdentity)
        {
            List<ClaimsIdentity> vHierarchy = GetFlattenedActorsHierarchy(claimsIdentity);
            // ClaimsIdentity.Name is null for an actor without a name claim, so the list can hold
            // null entries.
            return (from x in vHierarchy select x.Name).ToList();
        }

        public static List<ClaimsIdentity> GetFlattenedActorsHierarchy(ClaimsIdentity claimsIdentity)
        {
            return GetFlattenedActorsHierarchy(claimsIdentity, false);
        }

        public static List<ClaimsIdentity> GetFlattenedActorsHierarchy(ClaimsIdentity claimsIdentity, bool trace)
        {
            List<ClaimsIdentity> actorFlattenedHierarchy = new List<ClaimsIdentity>();
            ClaimsIdentity actor = claimsIdentity;
            if (trace)
                Utility.Tracing.Information("GetFlattenedActorsHierarchy", "Début du parcours des Actors");
            // Example: for A whose Actor is B, and B whose Actor is C, the loop adds B and then C
            // and stops when C.Actor is null, giving [B, C].
            while (actor.Actor != null)
            {
                actor = actor.Actor;
                actorFlattenedHierarchy.Add(actor);
                if (trace)
                    Utility.Tracing.Information("GetFlattenedActorsHierarchy", "Nom de l'Actor : {0} ", actor.Name);
            }
            if (trace)
                Utility.Tracing.Information("GetFlattenedActorsHierarchy", "Fin du parcours des Actors");
            return actorFlattenedHierarchy;
        }

    }
}
