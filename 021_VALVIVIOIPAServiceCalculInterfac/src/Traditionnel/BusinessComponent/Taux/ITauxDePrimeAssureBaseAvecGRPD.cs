namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    /// <summary>
    /// Taux de prime d'une couverture de base portant un plan supplémentaire de type GRPD.
    /// </summary>
    public interface ITauxDePrimeAssureBaseAvecGRPD : ITauxDePrimeAssure
    {
    }
}
