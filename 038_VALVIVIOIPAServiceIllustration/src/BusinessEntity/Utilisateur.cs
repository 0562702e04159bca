/*
 * User search result: id, names, centre and network descriptions, and email, all as strings.
 */
namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity
{
    public class Utilisateur : Interface.BusinessEntity.IUtilisateur
    {
        public int Id { get; set; }

        public string Prenom { get; set; }

        public string Nom { get; set; }

        public string DescriptionCentreFinancier { get; set; }

        public string DescriptionReseau { get; set; }

        public string Courriel { get; set; }
    }
}
