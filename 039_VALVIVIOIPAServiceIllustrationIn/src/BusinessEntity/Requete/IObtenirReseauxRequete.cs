namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Request for all networks; it has no fields.
    /// </summary>
    public interface IObtenirReseauxRequete
    {
    }
}
