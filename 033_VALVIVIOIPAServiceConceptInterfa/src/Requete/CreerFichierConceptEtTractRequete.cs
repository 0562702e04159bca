/*
 * Input to TelechargerFichierConceptEtTract: IdCoquilleConcept, a Guid string, an EstModeLocal
 * flag and an optional Port that is null when absent.
 */
namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete
{
    public class CreerFichierConceptEtTractRequete
    {
        public int IdCoquilleConcept { get; set; }
        public string Guid { get; set; }
        public bool EstModeLocal { get; set; }
        public int? Port { get; set; }
    }
}
