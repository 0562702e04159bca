/*
 * Internal response pairing an int duration with a decimal amount, like DureeMontant.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse
{
    internal class ObtenirDepotsSpecifiesReponse : IObtenirDepotsSpecifiesReponse
    {
        public int Duree { get; set; }

        public decimal Montant { get; set; }
    }
}
