/*
 * Plain data record for one access-denial entry: CreateAccessDeniedEntity fills it and the
 * repository writes it.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.AccessDenied
{
    public class AccessDeniedEntity
    {
        public string ActionName;
        public string UserIdentity;
        public string LastActor;
        public bool DoubleActors;
        public string Actors;
        public string ApplicationCode;
    }
}
