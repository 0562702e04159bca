namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Requete utilisée pour obtenir les données de la projection personnalisées du client
    /// </summary>
    public class ObtenirColonnesDonneesProjectionRequete
    {

        /// <summary>
        /// L'ID de la police dont les projections sont demandées
        /// </summary>
        public int PoliceId { get; set; }
        /// <summary>
        /// Platform code that selects the column limit and value format.
        /// </summary>
        public int Plateforme { get; set; }
        /// <summary>
        /// Nullable, so a request may carry no scenario at all.
        /// </summary>
        public int? Scenario { get; set; }
        /// <summary>
        /// When false, only column definitions come back and Valeurs stays unfilled.
        /// </summary>
        public bool DoitRetournerDonnees { get; set; }
        public bool DoitAppliquerReglesAffichages { get; set; }
    }
}
