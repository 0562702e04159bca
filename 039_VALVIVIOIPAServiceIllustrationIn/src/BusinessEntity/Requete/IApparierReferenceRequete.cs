namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of IIllustration.ApparierReference: a PoliceId, a reference number, two transit
    /// strings and a CodeOrigineCapsil string.
    /// </summary>
    public interface IApparierReferenceRequete
    {
        int PoliceId { get; set; }
        string NumeroReferenceAppariement { get; set; }
        string TransitRemunere { get; set; }
        string TransitSource { get; set; }
        string CodeOrigineCapsil { get; set; }
    }
}
