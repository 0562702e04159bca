namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// One Duree and decimal Montant pair, the element type of the deposit lists in two requests.
    /// </summary>
    public interface IDureeMontant
    {
        int Duree { get; set; }
        decimal Montant { get; set; }
    }
}
