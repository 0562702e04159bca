namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun.Affaire
{
    /// <summary>
    /// Représente la logique d'affaire de notre point d'entrée. C'est ici que seront implémentés les appels à des
    /// services de données
    /// </summary>
    public interface IServiceAffaire<T>
    {
        /// <summary>
        /// Permet de spécifier la logique d'exécution de la logique d'affaire
        /// </summary>
        /// <returns></returns>
        T Executer();
    }
}
