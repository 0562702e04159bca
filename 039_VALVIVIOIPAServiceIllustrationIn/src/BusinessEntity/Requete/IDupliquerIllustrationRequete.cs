namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of DupliquerIllustration; besides PortfolioId and NomIllustration it declares
    /// ValiderProprietes, the only method on any entity interface here.
    /// </summary>
    public interface IDupliquerIllustrationRequete
    {
        int PortfolioId { get; set; }

        string NomIllustration { get; set; }

        void ValiderProprietes();
    }
}
