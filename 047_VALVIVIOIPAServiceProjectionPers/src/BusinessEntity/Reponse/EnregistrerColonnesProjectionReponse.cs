namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Reponse retournée lors de l'enregistrement d'une projection personnalisée sur une police.
    /// </summary>
    public class EnregistrerColonnesProjectionReponse
    {

    }
}
