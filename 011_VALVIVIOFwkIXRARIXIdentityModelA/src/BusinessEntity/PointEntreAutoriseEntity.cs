/*
 * Carries one entry point identifier, an int that stays zero until it is set.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity
{
    internal class PointEntreAutoriseEntity
    {
        private int _IdPointEntree;

        public int IdPointEntree
        {
            get { return _IdPointEntree; }
            set { _IdPointEntree = value; }
        }
    }
}
