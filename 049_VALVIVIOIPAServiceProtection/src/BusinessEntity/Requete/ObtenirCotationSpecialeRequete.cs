/*
 * Asks for the special rating of one policy by id.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    public class ObtenirCotationSpecialeRequete : IObtenirCotationSpecialeRequete
    {
        public int PoliceId { get; set; }
    }
}
