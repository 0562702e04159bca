/*
 * Declares a read-write shape for one contact record: an integer Id, an optional AgentId, an
 * EstNouveau flag, string name, phone, company, email, fax, title and address fields, and four
 * nullable integer codes (CodeProvince, DesignationProfessionnelleId, ReseauId, CentreFinancierId)
 * that may each be left without a value.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity
{
    public interface ICoordonneesRepresentant
    {
        int Id { get; set; }

        int? AgentId { get; set; }

        bool EstNouveau { get; set; }
        string Prenom { get; set; }
        string Nom { get; set; }
        string TelephoneBureau { get; set; }
        string TelephoneBureauExtension { get; set; }
        string Cellulaire { get; set; }
        string Compagnie { get; set; }
        string Courriel { get; set; }
        string Fax { get; set; }
        string Titre { get; set; }
        string AdresseLigne1 { get; set; }
        string AdresseLigne2 { get; set; }
        string Ville { get; set; }
        string CodePostal { get; set; }
        int? CodeProvince { get; set; }
        int? DesignationProfessionnelleId { get; set; }
        int? ReseauId { get; set; }
        int? CentreFinancierId { get; set; }
    }
}
