using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Core.Workflows.Reports.Common;

namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent
{
    /// <summary>
    /// Génère les rapports PDF joints à la proposition.
    /// </summary>
    public interface IPDFBuilder
    {
        Task<byte[]> GenererPDFIllustration(XDocument XML111, XDocument resultatsCalcul, ReportInformation reportInformation, string langue, int policyID, string plateforme);

        Task<byte[]> GenererPDFSiegeSocial(XDocument XML111, XDocument resultatsCalcul, ReportInformation reportInformation, string langue, int policyID, string plateforme);

        Task<byte[]> GenererPDFDeclarationEtSignature(XDocument XML111, XDocument resultatsCalcul, ReportInformation reportInformation, string langue, int policyID, string plateforme);

        void ModifierOptionsRapportIllustration(XElement pdfIllustration, string langue, string plateforme);

        void ModifierOptionsRapportSelection(XElement oLifEExtension, string langue, string plateforme);

        void ModifierOptionsRapportDeclarationEtSignature(XElement oLifEExtension, string langue, string plateforme);
    }
}
