/*
 * Policy id and product group number for setting accident and illness protections.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class DefinirProtectionsAccidentMaladieRequete
    {
        public int PoliceId { get; set; }

        public int GroupeProduit { get; set; }
    }
}
