/*
 * Request holding only the police id whose special quotations are read.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public interface IObtenirCotationSpecialeRequete
    {
        int PoliceId { get; set; }
    }
}
