namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// Type de connexion appelé lors de l'exécution des procédures stockées. Cet énuméré permet de spécifier la connexion
    /// selon la provenance de l'appel.
    /// </summary>
    public enum ConnexionBD
    {
        /// <summary>
        /// Selects the connection to use according to where the stored procedure call comes from.
        /// </summary>
        SelectionDesRisques,
        TPP
    }
}
