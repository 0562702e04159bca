namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun.Affaire
{

    /// <summary>
    /// Représente la logique d'affaire de notre point d'entrée. C'est ici que seront implémentés les appels à des
    /// services de données
    /// </summary>
    public interface ServiceAffaireAvecReponse<S, T>
    {
        /// <summary>
        /// Permet de construire la réponse à partir du rapport
        /// </summary>
        /// <returns></returns>
        T ConstruireReponse(S rapport);
    }
}
