/*
 * Request holding one ReseauId, taken by IIllustration.ObtenirReseau; its namespace differs from
 * the other requests'.
 */
namespace VALVIVIO.IPA.Service.Interface.Illustration.BusinessEntity.Requete
{
    public interface IObtenirReseauRequete
    {
        int ReseauId { get; set; }
    }
}
