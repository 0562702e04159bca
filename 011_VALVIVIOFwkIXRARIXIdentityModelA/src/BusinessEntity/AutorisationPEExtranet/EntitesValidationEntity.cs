/*
 * Groups an access type, an application code and four lists (ListeIdRessource, ListeCleSysteme,
 * ListeIdSysteme, ListeCodeTypePTE) in one internal holder that has no logic of its own. Each
 * property simply reads and writes its backing field.
 */
using System.Collections.Generic;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity.AutorisationPEExtranet
{
    internal class EntitesValidationEntity
    {

        private string _TypeAcces;
        private string _CodeApplication;
        private List<int> _ListeIdRessource;
        private List<string> _ListeCleSysteme;
        private List<int> _ListeIdSysteme;
        private List<string> _ListeCodeTypePTE;

        /// <summary>
        /// Sets every string to empty and allocates every list, so a new instance can be appended
        /// to without null checks. The setters still accept null and replace a list, and after that
        /// this guarantee no longer holds.
        /// </summary>
        public EntitesValidationEntity()
        {
            TypeAcces = string.Empty;
            CodeApplication = string.Empty;
            ListeIdRessource = new List<int>();
            ListeCleSysteme = new List<string>();
            ListeIdSysteme = new List<int>();
            ListeCodeTypePTE = new List<string>();
        }

        public string TypeAcces
        {
            get
            {
                return _TypeAcces;
            }
            set
            {
                this._TypeAcces = value;
            }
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

        /// <summary>
        /// The getter returns the stored list itself and not a copy, so items added through it
        /// change this instance. The same holds for the other three list properties.
        /// </summary>
        public List<int> ListeIdRessource
        {
            get
            {
                return _ListeIdRessource;
            }
            set
            {
                this._ListeIdRessource = value;
            }
        }

        public List<string> ListeCleSysteme
        {
            get
            {
                return _ListeCleSysteme;
            }
            set
            {
                _ListeCleSysteme = value;
            }
        }

        public List<int> ListeIdSysteme
        {
            get
            {
                return _ListeIdSysteme;
            }
            set
            {
                _ListeIdSysteme = value;
            }
        }

        public List<string> ListeCodeTypePTE
        {
            get
            {
                return _ListeCodeTypePTE;
            }
            set
            {
                _ListeCodeTypePTE = value;
            }
        }
    }

}
