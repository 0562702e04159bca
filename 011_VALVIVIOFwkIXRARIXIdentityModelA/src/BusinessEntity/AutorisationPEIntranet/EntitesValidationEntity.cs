/*
 * Holds five lists that the constructor creates empty: resource ids, group ids, PTE-system ids,
 * system ids and PTE type codes. Callers can therefore add to any list right away without a null
 * check.
 */
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity;
using System.Collections.Generic;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity.AutorisationPEIntranet
{
    internal class EntitesValidationEntity
    {
        private List<int> _ListeIdRessource;
        private List<int> _ListeIdGroupe;
        private List<int> _ListeIdPTESysteme;
        private List<int> _ListeIdSysteme;
        private List<string> _ListeCodeTypePTE;

        public EntitesValidationEntity()
        {
            ListeIdRessource = new List<int>();
            ListeIdGroupe = new List<int>();
            ListeIdPTESysteme = new List<int>();
            ListeIdSysteme = new List<int>();
            ListeCodeTypePTE = new List<string>();
        }

        /// <summary>
        /// Each setter replaces the whole list reference and does not copy it, so a caller that
        /// keeps the list it passed in shares it with this object; setting null brings back the
        /// null case that the constructor avoids.
        /// </summary>
        public List<int> ListeIdRessource
        {
            get { return _ListeIdRessource; }
            set { _ListeIdRessource = value; }
        }

        public List<int> ListeIdGroupe
        {
            get { return _ListeIdGroupe; }
            set { _ListeIdGroupe = value; }
        }

        public List<int> ListeIdPTESysteme
        {
            get { return _ListeIdPTESysteme; }
            set { _ListeIdPTESysteme = value; }
        }

        public List<int> ListeIdSysteme
        {
            get { return _ListeIdSysteme; }
            set { _ListeIdSysteme = value; }
        }

        public List<string> ListeCodeTypePTE
        {
            get { return _ListeCodeTypePTE; }
            set { _ListeCodeTypePTE = value; }
        }
    }
}
