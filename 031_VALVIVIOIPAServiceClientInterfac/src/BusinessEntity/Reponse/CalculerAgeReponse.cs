/*
 * Carries the age computed by IAge's nearest-birthday calculation.
 */
namespace VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Reponse
{
    public class CalculerAgeReponse
    {
        public int Age { get; set; }
    }
}
