/*
 * Carries a representative's contact and address details as settable properties with no logic of
 * their own. Text fields are free strings with no length or format check here, while the reference
 * fields are nullable ints that may be left empty.
 */
namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity
{
    /// <summary>
    /// Représente les coordonnées d'un représentant lors d'une réception de cotation
    /// </summary>
    public class CoordonneesRepresentant : Interface.BusinessEntity.ICoordonneesRepresentant
    {
        #region Propriétés

        public int Id { get; set; }

        /// <summary>
        /// Null when no agent id is supplied; the non-nullable Id is separate and defaults to 0.
        /// </summary>
        public int? AgentId { get; set; }

        public bool EstNouveau { get; set; }

        public string Prenom { get; set; }

        public string Nom { get; set; }

        public string TelephoneBureau { get; set; }

        public string TelephoneBureauExtension { get; set; }

        public string Cellulaire { get; set; }

        public string Compagnie { get; set; }

        public string Courriel { get; set; }

        public string Fax { get; set; }

        public string Titre { get; set; }

        public string AdresseLigne1 { get; set; }

        public string AdresseLigne2 { get; set; }

        public string Ville { get; set; }

        public string CodePostal { get; set; }

        /// <summary>
        /// Nullable here, unlike the non-nullable int CodeProvince on Illustration, so copying from
        /// this class into that one has to handle null.
        /// </summary>
        public int? CodeProvince { get; set; }

        /// <summary>
        /// These three ids are nullable ints in the same form as DesignationProfessionnelle.Id,
        /// Reseau.Id and CentreFinancier.Id.
        /// </summary>
        public int? DesignationProfessionnelleId { get; set; }

        public int? ReseauId { get; set; }

        public int? CentreFinancierId { get; set; }

        #endregion Propriétés
    }
}
