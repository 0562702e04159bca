namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow
{
    /// <summary>
    /// Flux de calcul des primes sans rabais multi-couvertures (RMC), ajouté aux flux d'une
    /// couverture lorsqu'une couverture de la soumission a l'indicateur RMC potentiel.
    /// </summary>
    public interface IWorkflowRMC : IWorkflow
    {
    }
}
