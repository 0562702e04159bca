namespace VALVIVIO.IPA.Service.Exigence.BusinessEntity
{
    /// <summary>
    /// Catégorie de produit du contexte de police pour laquelle les exigences financières supplémentaires s'appliquent
    /// </summary>
    public static class PolicyContextProductCategory
    {
        /// <summary>
        /// PolicyProductCode de la plateforme Invalidité, celle des renseignements professionnels (valeur choisie)
        /// </summary>
        public const string FieldValue = "1037400004";
    }
}
