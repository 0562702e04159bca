namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of ObtenirCotationsSpecialesPolice, holding only a PoliceId.
    /// </summary>
    public interface IObtenirCotationSpecialePoliceRequete
    {
        int PoliceId { get; set; }
    }
}
