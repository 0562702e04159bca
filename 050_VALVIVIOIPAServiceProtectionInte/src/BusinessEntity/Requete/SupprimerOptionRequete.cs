namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Both EffectuerNotification and AfficherMessagesAjustement default to false, so callers must
    /// set them explicitly.
    /// </summary>
    public class SupprimerOptionRequete
    {
        public int ProtectionId { get; set; }

        public bool EffectuerNotification { get; set; }

        public bool AfficherMessagesAjustement { get; set; }

        /// <summary>
        /// Détermine si l'on supprime un avenant sur une option qui n'est pas applicable.
        /// La valeur faut quand on supprime un avenant sur une option applicable.
        /// </summary>
        public bool EstNonApplicable { get; set; }
    }
}
