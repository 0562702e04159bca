/*
 * Policy id, with an optional coverage id, for listing riders.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ObtenirAvenantsRequete
    {
        public int PoliceId { get; set; }

        public int? CoverageId { get; set; }
    }
}
