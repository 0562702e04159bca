/*
 * Mutable holder for user data. Each value is a plain get/set property over a private field, with
 * no validation or defaults.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Web
{
    using System.Collections.Generic;

    public class Utilisateur
    {
        // Attributs
        private string _Prenom;
        private string _Nom;
        private string _Courriel;
        private string _DomaineOrigine;
        private string _PDO;
        private string _CodeUsager;

        /// <summary>
        /// Starts null. The setter stores the caller's list itself, so later changes to that list
        /// show through here.
        /// </summary>
        private IList<string> _FonctionnalitesPermises;

        private string _Branding;
        /// <summary>
        /// All string fields start null, so any property may read as null until it is set.
        /// </summary>
        private string _NomDomaineAccesWeb;

        /// <summary>
        /// Leaves every field null. Callers fill the properties after construction.
        /// </summary>
        public Utilisateur()
        {
        }

        // Propriete
        public string Prenom
        {
            get
            {
                return _Prenom;
            }

            set
            {
                _Prenom = value;
            }
        }

        public string Nom
        {
            get
            {
                return _Nom;
            }

            set
            {
                _Nom = value;
            }
        }

        public string Courriel
        {
            get
            {
                return _Courriel;
            }

            set
            {
                _Courriel = value;
            }
        }

        public string DomaineOrigine
        {
            get
            {
                return _DomaineOrigine;
            }

            set
            {
                _DomaineOrigine = value;
            }
        }

        public string PDO
        {
            get
            {
                return _PDO;
            }

            set
            {
                _PDO = value;
            }
        }

        public string CodeUsager
        {
            get
            {
                return _CodeUsager;
            }

            set
            {
                _CodeUsager = value;
            }
        }

        /// <summary>
        /// Returns the stored list itself, so callers can add or remove entries without going
        /// through the setter, and must allow for null.
        /// </summary>
        public IList<string> FonctionnalitesPermises
        {
            get
            {
                return _FonctionnalitesPermises;
            }

            set
            {
                _FonctionnalitesPermises = value;
            }
        }

        public string Branding
        {
            get
            {
                return _Branding;
            }

            set
            {
                _Branding = value;
            }
        }

        public string NomDomaineAccesWeb
        {
            get
            {
                return _NomDomaineAccesWeb;
            }
            set
            {
                _NomDomaineAccesWeb = value;
            }
        }
    }
}
