/*
 * Carries the system id, system key and entry point type code for an entry point access check, the
 * same three values that PointEntree holds. Both strings start empty, and IdSysteme stays zero
 * unless it is set.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.DTO
{
    public class CheckAccessPointEntreeRequest
    {
        private int _IdSysteme;
        private string _CleSysteme;
        private string _CodeTypePointEntree;

        public CheckAccessPointEntreeRequest()
        {
            CleSysteme = string.Empty;
            CodeTypePointEntree = string.Empty;
        }

        public int IdSysteme
        {
            get { return _IdSysteme; }
            set { _IdSysteme = value; }
        }

        public string CleSysteme
        {
            get { return _CleSysteme; }
            set { _CleSysteme = value; }
        }

        public string CodeTypePointEntree
        {
            get { return _CodeTypePointEntree; }
            set { _CodeTypePointEntree = value; }
        }
    }

}
