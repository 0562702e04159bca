/*
 * Response holding a non-nullable age, so an unset value reads as 0.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public interface IObtenirAgePremiereProtectionReponse
    {
        int AgePremiereProtection { get; set; }
    }
}
