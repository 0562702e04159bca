/*
 * Carries back the single coverage id produced when a benefit is created.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class CreerPrestationReponse
    {
        public int CoverageId { get; set; }
    }
}
