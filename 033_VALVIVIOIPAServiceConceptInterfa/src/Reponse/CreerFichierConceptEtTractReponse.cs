/*
 * Carries raw file bytes with their NomFichier; returned by TelechargerFichierConceptEtTract.
 */
namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse
{
    public class CreerFichierConceptEtTractReponse
    {
        public byte[] Fichier { get; set; }
        public string NomFichier { get; set; }
    }
}
