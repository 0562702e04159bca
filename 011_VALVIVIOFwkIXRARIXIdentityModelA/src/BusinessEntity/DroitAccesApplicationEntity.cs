/*
 * Internal holder for one application access right. DroitAccesApplicationEntityCollection searches
 * lists of these by IdSysteme and CodeTypePE.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity
{
    internal class DroitAccesApplicationEntity
    {

        private string _CodeApplication;
        private string _CodeTypePE;
        private int _IdSysteme;

        /// <summary>
        /// The strings start empty, not null, and IdSysteme starts at zero.
        /// </summary>
        public DroitAccesApplicationEntity()
        {
            CodeApplication = string.Empty;
            CodeTypePE = string.Empty;
        }

        public string CodeApplication
        {
            get
            {
                return _CodeApplication;
            }
            set
            {
                this._CodeApplication = value;
            }
        }

        public string CodeTypePE
        {
            get
            {
                return _CodeTypePE;
            }
            set
            {
                this._CodeTypePE = value;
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
                this._IdSysteme = value;
            }
        }
    }
}
