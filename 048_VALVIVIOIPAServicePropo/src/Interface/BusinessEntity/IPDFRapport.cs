namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessEntity
{
    /// <summary>
    /// Rapports PDF de la proposition.
    /// </summary>
    public interface IPDFRapport
    {
        byte[] RapportIllustration { get; set; }

        byte[] RapportSiegeSocial { get; set; }

        byte[] RapportDeclarationEtSignature { get; set; }
    }
}
