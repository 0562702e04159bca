/*
 * Holds a user's profile as plain properties with no database mapping attributes; Fonctionnalites
 * is a set, so each entry appears once and lookups do not scan a list.
 */
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    public class IPAProfilUtilisateur
    {
        #region - Proprietes -
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public string CodeUtilisateur { get; set; }
        public string Courriel { get; set; }
        public string CodeReseau { get; set; }

        public HashSet<string> Fonctionnalites { get; set; }
        public string RoleJeton { get; set; }

        public bool EstInvite { get; set; }
        #endregion - Proprietes -
    }
}
