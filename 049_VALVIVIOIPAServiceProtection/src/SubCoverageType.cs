namespace VALVIVIO.IPA.Service.Protection
{
    /// <summary>
    /// Catégories de protection (CategorieId), sur le code de la famille de produits.
    /// </summary>
    public enum SubCoverageType
    {
        /// <summary>
        /// Protection assurance essentielle (OLI_PRODTYPE_INVALIDITE_ASSURANCE_ESSENTIEL).
        /// </summary>
        PAssuranceEssentiel = 1037442000,
        /// <summary>
        /// Soins santé (OLI_PRODTYPE_SOINS_SANTE).
        /// </summary>
        SoinSante = 1037451000
    }
}
