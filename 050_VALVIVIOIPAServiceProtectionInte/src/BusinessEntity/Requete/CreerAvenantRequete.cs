/*
 * Policy id and product code, as a plain int, for creating a rider.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class CreerAvenantRequete
    {
        public int PolicyId { get; set; }

        public int ProductCode { get; set; }
    }
}
