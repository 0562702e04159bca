/*
 * Coverage id of the rider to delete.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class SupprimerAvenantRequete
    {
        public int CoverageId { get; set; }
    }
}
