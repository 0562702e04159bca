/*
 * Holds three generated reports as raw byte arrays; each stays null until assigned.
 */
using VALVIVIO.IPA.Service.Propo.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Propo.BusinessEntity
{
    public class PDFRapport : IPDFRapport
    {
        public byte[] RapportIllustration { get; set; }
        public byte[] RapportSiegeSocial { get; set; }
        public byte[] RapportDeclarationEtSignature { get; set; }
    }
}
