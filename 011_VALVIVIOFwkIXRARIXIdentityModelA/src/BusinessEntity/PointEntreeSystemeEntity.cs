/*
 * Describes one entry point of a system with its id, system key, system id, type code and whether
 * it is authorized. The constructor makes both strings empty and sets IndAutorise to false, so a
 * new instance counts as not authorized until a caller sets the flag.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity
{
    public class PointEntreeSystemeEntity
    {
        private int _IdPointEntree;
        private string _CleSysteme;
        private int _IdSysteme;
        private string _CodeTypePointEntree;
        private bool _IndAutorise;

        public PointEntreeSystemeEntity()
        {
            CleSysteme = string.Empty;
            CodeTypePointEntree = string.Empty;
            IndAutorise = false;
        }

        public int IdPointEntree
        {
            get { return _IdPointEntree; }
            set { _IdPointEntree = value; }
        }

        public string CleSysteme
        {
            get { return _CleSysteme; }
            set { _CleSysteme = value; }
        }

        public int IdSysteme
        {
            get { return _IdSysteme; }
            set { _IdSysteme = value; }
        }

        public string CodeTypePointEntree
        {
            get { return _CodeTypePointEntree; }
            set { _CodeTypePointEntree = value; }
        }


        /// <summary>
        /// The constructor sets false, which is also the bool default, so only an explicit
        /// assignment of true marks the entry point as authorized.
        /// </summary>
        public bool IndAutorise
        {
            get { return _IndAutorise; }
            set { _IndAutorise = value; }
        }
    }
}
