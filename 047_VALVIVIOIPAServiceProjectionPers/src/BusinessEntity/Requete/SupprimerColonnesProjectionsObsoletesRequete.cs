/*
 * Request for SupprimerColonnesProjectionsObsoletes; its only field is PoliceId.
 */
namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete
{
    public class SupprimerColonnesProjectionsObsoletesRequete
    {
        public int PoliceId { get; set; }
    }
}
