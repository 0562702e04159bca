/*
 * Insured attributes used for rating: age, plus int codes for sex and smoker status.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities
{
    public class Assure
    {
        public int Age { get; set; }

        public int Sexe { get; set; }

        public int StatutFumeur { get; set; }
    }
}
