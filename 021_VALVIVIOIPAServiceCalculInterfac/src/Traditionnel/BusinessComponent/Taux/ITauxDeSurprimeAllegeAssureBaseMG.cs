namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    /// <summary>
    /// Taux de surprime allégée de la base d'une couverture maladies graves.
    /// </summary>
    public interface ITauxDeSurprimeAllegeAssureBaseMG : ITauxDeSurprimeAllegeAssure
    {
    }
}
