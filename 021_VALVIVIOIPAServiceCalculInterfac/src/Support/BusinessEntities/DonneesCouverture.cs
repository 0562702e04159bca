/*
 * Input to ITauxBdAmelioreSupplementAssurance; Assure stays null unless set, and any unset
 * DateTime field reads DateTime.MinValue.
 */
using System;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities
{
    public class DonneesCouverture
    {
        public string CodeProduit { get; set; }

        public string Bareme { get; set; }

        public Assure Assure { get; set; }

        public DateTime DateEffectiveCouverture { get; set; }

        public DateTime DateTarificationCouverture { get; set; }
    }
}
