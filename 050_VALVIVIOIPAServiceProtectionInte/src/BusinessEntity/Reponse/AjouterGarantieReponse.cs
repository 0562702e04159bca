/*
 * Result of adding a guarantee: a nullable guarantee id and an untyped Valeur.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class AjouterGarantieReponse
    {
        public int? GarantieId { get; set; }
        public object Valeur { get; set; }
    }
}
