/*
 * One row of the agents statistics: network, name, saved illustration counts and a financial
 * centre with French and English labels. It also holds the firm, phone, fax and email contacts,
 * the postal address and a bilingual professional designation. All fields are plain settable
 * properties with no validation.
 */
namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public class StatistiquesLigneAgent
    {
        public int IdReseau { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public int NombreIllustrationsSauvegardes { get; set; }
        public int NombreIllustrationsSauvegardesDSignP { get; set; }
        public string CodeCentreFinancier { get; set; }
        public string CentreFinancierFR { get; set; }
        public string CentreFinancierEN { get; set; }
        public string Cabinet { get; set; }
        public string TelephoneTravail { get; set; }
        public string Extension { get; set; }
        public string Cellulaire { get; set; }
        public string Telecopieur { get; set; }
        public string Courriel { get; set; }
        public string AdresseLigne1 { get; set; }
        public string AdresseLigne2 { get; set; }
        public string Ville { get; set; }
        public string CodePostal { get; set; }
        public string Province { get; set; }
        public string DesignationProfessionnelleFR { get; set; }
        public string DesignationProfessionnelleEN { get; set; }
    }
}
