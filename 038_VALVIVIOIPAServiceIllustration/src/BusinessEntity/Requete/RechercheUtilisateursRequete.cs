/*
 * User search by language, name parts, optional network and a result cap.
 */
namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class RechercheUtilisateursRequete : Interface.BusinessEntity.Requete.IRechercheUtilisateursRequete
    {
        public string Langue { get; set; }
        public string NomUtilisateur { get; set; }
        public string PrenomUtilisateur { get; set; }
        /// <summary>
        /// Nullable, so a search can leave the network unset.
        /// </summary>
        public int? ReseauId { get; set; }
        public int MaxResultats { get; set; }
    }
}
