namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of SupprimerDepotsPersonnalises; Duree is nullable, so it may be omitted.
    /// </summary>
    public interface ISupprimerDepotsPersonnalisesRequete
    {
        int PoliceId { get; set; }

        int? Duree { get; set; }

    }
}
