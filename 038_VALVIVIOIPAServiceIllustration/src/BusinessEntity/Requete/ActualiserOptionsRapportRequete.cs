/*
 * Internal request naming a report id and an agent code, the code held as a string.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    internal class ActualiserOptionsRapportRequete : IActualiserOptionsRapportRequete
    {
        public string CodeAgent { get; set; }
        public int RapportId { get; set; }
    }
}
