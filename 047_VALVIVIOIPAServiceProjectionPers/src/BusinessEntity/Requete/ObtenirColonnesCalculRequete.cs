/*
 * Request whose only field is the PoliceId for calculation columns.
 */
namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete
{
    public class ObtenirColonnesCalculRequete
    {
        public int PoliceId { get; set; }
    }
}
