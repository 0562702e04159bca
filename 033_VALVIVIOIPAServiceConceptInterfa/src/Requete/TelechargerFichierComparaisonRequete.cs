/*
 * Input to TelechargerFichierComparaison: a GuidFichier string, a Langue, an EstModeLocal flag and
 * a nullable Port, like CreerFichierConceptEtTractRequete.
 */
namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete
{
    public class TelechargerFichierComparaisonRequete
    {
        public string GuidFichier { get; set; }
        public string Langue { get; set; }
        public bool EstModeLocal { get; set; }
        public int? Port { get; set; }
    }
}
