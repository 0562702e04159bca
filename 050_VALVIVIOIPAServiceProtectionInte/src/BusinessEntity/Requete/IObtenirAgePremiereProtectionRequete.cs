/*
 * Request carrying only the PolicyId, spelled in English unlike PoliceId elsewhere.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public interface IObtenirAgePremiereProtectionRequete
    {
        int PolicyId { get; set; }
    }
}
