namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    /// <summary>
    /// Taux de prime de la compagnie (Cie) pour un assuré.
    /// </summary>
    public interface ITauxDePrimeAssureCie : ITauxDePrimeAssure
    {
    }
}
