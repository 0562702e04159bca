namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// Interface principale d'un opérateur de la chaine de responsabilité(Chain of Responsibility)
    /// </summary>
    public interface IOperation<T, S>
    {

        /// <summary>
        /// Méthode principale d'un opérateur
        /// </summary>
        /// <param name="requete">Requête à traiter par l'opérateur</param>
        /// <param name="rapport">Résultat en cours de traîtement de la chaîne de responsabilité</param>
        /// <returns></returns>
        RapportExecution<S> Executer(T requete, RapportExecution<S> rapport = null);

    }
}
