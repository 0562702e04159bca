/*
 * Summary data for one insured person: identity, abbreviated sex and smoker status, age, and a
 * composed full name.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Web.Types;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class SommaireAssureViewModel
    {
        public int ClientId { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public string Initiale { get; set; }
        public SexeAbrg Sexe { get; set; }
        public int Age { get; set; }
        public StatutFumeurAbrg Statut { get; set; }

        public string NomComplet
        {
            get
            {
                // A null or empty initial is left out: Prenom "A", Initiale "B", Nom "C" gives "A
                // B. C", and without the initial gives "A C".
                if (string.IsNullOrEmpty(Initiale))
                {
                    return string.Format("{0} {1}", Prenom, Nom);
                }
                else
                {
                    return string.Format("{0} {1}. {2}", Prenom, Initiale, Nom);
                }
            }
        }
    }
}
