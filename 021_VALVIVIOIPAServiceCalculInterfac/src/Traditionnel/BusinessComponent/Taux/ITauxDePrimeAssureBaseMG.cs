namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    /// <summary>
    /// Taux de prime de la base d'une couverture maladies graves.
    /// </summary>
    public interface ITauxDePrimeAssureBaseMG : ITauxDePrimeAssure
    {
    }
}
