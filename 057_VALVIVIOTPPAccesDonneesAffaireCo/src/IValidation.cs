namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// Opérateur de validation de la chaîne de responsabilité: T est la requête, S le critère.
    /// </summary>
    public interface IValidation<T, S> : IOperation<T, S>
    {
    }
}
