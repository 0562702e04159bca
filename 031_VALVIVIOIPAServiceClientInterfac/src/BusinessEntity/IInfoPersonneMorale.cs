namespace VALVIVIO.IPA.Service.Client.Interface.BusinessEntity
{   
    /// <summary>
    /// Contract for a company linked to a policy; TypeRaisonSociale tells whether RaisonSocialeNom
    /// is the full name or its acronym.
    /// </summary>
    public interface IInfoPersonneMorale
    {
        /// <summary>
        /// Est un préneur personne morale.
        /// </summary>
        bool EstPreneur { get; set; }

        /// <summary>
        /// Personne morale id associé à une entrerpise.
        /// </summary>
        int PersonneMoraleId { get; set; }

        /// <summary>
        /// Raison sociale associé à personne morale.
        /// </summary>
        string RaisonSocialeNom { get; set; }

        /// <summary>
        /// Type de raison sociales.
        /// 1 = Nom à l'établissement
        /// 2 = Sigle du nom à l'établissement
        /// </summary>
        int TypeRaisonSociale { get; set; }
    }
}
