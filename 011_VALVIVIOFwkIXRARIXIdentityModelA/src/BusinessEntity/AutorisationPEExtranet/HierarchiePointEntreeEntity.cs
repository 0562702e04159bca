/*
 * Internal holder that pairs a level code and a system id with a type code and a delimiter string;
 * it has no behavior beyond its getters and setters.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity.AutorisationPEExtranet
{
    internal class HierarchiePointEntreeEntity
    {

        private int _CodeNiveau;
        private string _CodeTypePTE;
        private string _Delimiteur;
        private int _IdSysteme;


        /// <summary>
        /// Only the two strings are set, both to empty. CodeNiveau and IdSysteme keep the int
        /// default of zero until assigned, so a real zero cannot be told apart from a value that
        /// was never set.
        /// </summary>
        public HierarchiePointEntreeEntity()
        {
            CodeTypePTE = string.Empty;
            Delimiteur = string.Empty;
        }

        public int CodeNiveau
        {
            get
            {
                return _CodeNiveau;
            }
            set
            {
                _CodeNiveau = value;
            }
        }

        public string CodeTypePTE
        {
            get
            {
                return _CodeTypePTE;
            }
            set
            {
                this._CodeTypePTE = value;
            }
        }

        public string Delimiteur
        {
            get
            {
                return _Delimiteur;
            }
            set
            {
                this._Delimiteur = value;
            }
        }

        public int IdSysteme
        {
            get
            {
                return _IdSysteme;
            }
            set
            {
                _IdSysteme = value;
            }
        }
    }
}
