/*
 * Input to FichierComparaisonExiste, which answers with a bool; carries only a Langue string.
 */
namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete
{
    public class FichierComparaisonExisteRequete
    {
        public string Langue { get; set; }
    }
}
