/*
 * Request pairing a string CodeAgent with an integer RapportId.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public interface IActualiserOptionsRapportRequete
    {
        string CodeAgent { get; set; }

        int RapportId { get; set; }
    }
}
