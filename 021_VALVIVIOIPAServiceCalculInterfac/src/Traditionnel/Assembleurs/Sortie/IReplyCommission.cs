namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie
{
    /// <summary>
    /// Assembleur de la réponse des commissions pour la plateforme traditionnelle.
    /// </summary>
    public interface IReplyCommission : VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie.IReplyCommission
    {
    }
}
