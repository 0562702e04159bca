/*
 * Request naming the policy whose special pricing is wanted.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ObtenirCotationSpecialePoliceRequete : Interface.BusinessEntity.Requete.IObtenirCotationSpecialePoliceRequete
    {
        public int PoliceId { get; set; }
    }
}
