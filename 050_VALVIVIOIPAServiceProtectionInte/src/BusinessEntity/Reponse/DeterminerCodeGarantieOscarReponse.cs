/*
 * Carries the single Oscar guarantee code string produced by the lookup.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class DeterminerCodeGarantieOscarReponse
    {
        public string CodeOscar { get; set; }
    }
}
