namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Same shape as ISupprimerDepotsPersonnalisesRequete: a PoliceId and an optional Duree.
    /// </summary>
    public interface ISupprimerVersementsForfaitairesRequete
    {
        int PoliceId { get; set; }

        int? Duree { get; set; }
    }
}
