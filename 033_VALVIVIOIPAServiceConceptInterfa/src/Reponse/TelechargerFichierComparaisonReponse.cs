/*
 * Returned by TelechargerFichierComparaison: the file bytes plus their NomFichier, the same shape
 * as CreerFichierConceptEtTractReponse.
 */
namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse
{
    public class TelechargerFichierComparaisonReponse
    {
        public byte[] Fichier { get; set; }
        public string NomFichier { get; set; }
    }
}
