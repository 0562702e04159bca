/*
 * Describes an entry point by a system id, a system key and an entry point type code. The
 * constructor sets both strings to empty so they are never null at first, while IdSysteme keeps
 * the int default of zero.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity
{
    public class PointEntree
    {
        private int _IdSysteme;
        private string _CleSysteme;
        private string _CodeTypePointEntree;

        public PointEntree()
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
