/*
 * Response holding one report name string.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse
{
    public class ObtenirNomRapportReponse : IObtenirNomRapportReponse
    {
        public string NomRapport { get; set; }
    }
}
