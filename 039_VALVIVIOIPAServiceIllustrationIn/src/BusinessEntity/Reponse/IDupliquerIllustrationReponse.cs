namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Result of IIllustration.DupliquerIllustration, carrying only a PortfolioId.
    /// </summary>
    public interface IDupliquerIllustrationReponse
    {
        int PortfolioId { get; set; }
    }
}
