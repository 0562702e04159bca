/*
 * Response carrying the default projection duration as a single int.
 */
namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse
{
    public class CalculerDureeProjectionParDefautReponse : Interface.BusinessEntity.Reponse.ICalculerDureeProjectionParDefautReponse
    {
        public int Duree { get; set; }
    }
}
