/*
 * Request for ObtenirTauxAmelioreSupplementAssurance that flattens DonneesCouverture's product
 * code, dates and Assure fields; it has no Bareme.
 */
using System;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Requests
{
    public class TauxAmeliorerSupplementAssuranceRequete
    {
        public int Age { get; set; }

        public int Sexe { get; set; }

        public int StatutFumeur { get; set; }

        public string CodeProduit { get; set; }

        public DateTime DateEffectiveCouverture { get; set; }

        public DateTime DateTarificationCouverture { get; set; }
    }
}
