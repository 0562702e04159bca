/*
 * Builds the signed ACORD 111 XML for one policy. It asks the mediator for the illustration
 * request document, runs the calculation engine on it, fetches the policy's placement funds, and
 * hands all three to the ACORD creator, which returns a TXLife element. Platform-specific PDFs are
 * then rendered, Base64-encoded and written into matching Attachment nodes of that element.
 * Finally the tree is converted to an XmlDocument and given an enveloped RSA signature. The steps
 * run in a fixed order because each one consumes the output of the one before it.
 */
using ShortBus;
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Threading.Tasks;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Propo.BusinessComponent;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Reports.Queries;
using FendeVan.Engine.Library.Interface;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete;
using System.Globalization;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Propo.BusinessWorkflow
{
    public class AssemblerXML : IAssemblerXML
    {
        private IMediator _mediator;
        private readonly ICreerXMLAcord _createurXMLAcord;
        private readonly IIllustrationServer _serviceCalculs;
        private readonly IPDFBuilder _builderPDFs;
        private readonly IResourceTool _ressourceTool;
        private readonly IPlacement _servicePlacement;

        public AssemblerXML(IMediator mediator, ICreerXMLAcord createurXMLAcord, IIllustrationServer serviceCalculs, IPDFBuilder builderPDFs, IResourceTool ressourceTool, IPlacement servicePlacement)
        {
            _mediator = mediator;
            _createurXMLAcord = createurXMLAcord;
            _serviceCalculs = serviceCalculs;
            _builderPDFs = builderPDFs;
            _ressourceTool = ressourceTool;
            _servicePlacement = servicePlacement;
        }

        /// <summary>
        /// Runs the whole pipeline and returns the signed document; any exception from the
        /// mediator, the calculation engine or the PDF builder propagates to the caller.
        /// </summary>
        public async Task<XmlDocument> AssemblerXML_DSIGN_P(int policyId, string nomBaseFichier, CultureInfo currentCulture, string plateforme)
        {
            
            // Flags are stored on the current request's items before each call, so
            // HttpContext.Current must be non-null when this method runs.
            HttpContext.Current.Items["AppelObtenirExigences"] = true;
            var reponseIllustrationRequest =
                await
                    _mediator.RequestThrowAsync(new CreateIllustrationRequestCommand() { PolicyId = policyId });
            XDocument xml111DSign_I_illustration = reponseIllustrationRequest.Data.RequestDocument;

            HttpContext.Current.Items["CalculProjection"] = true;
            var reponseCalculs = await _serviceCalculs.ProcessIllustrationRequest(xml111DSign_I_illustration);

            #region Placement

            // The language passed is the two-letter ISO code of the culture, for example "fr" for
            // fr-CA; only the fund list of the result is used.
            var placements = _servicePlacement.ObtenirFondPlacement(new ObtenirFondsPlacementRequete() { IdPolice = policyId, Langue = currentCulture.TwoLetterISOLanguageName }).Donnees;

            #endregion


            // The calculation response arrives as a string and is parsed here into a fresh
            // XDocument.
            var xml111DSign_P = await _createurXMLAcord.CreerXMLACORD(policyId, nomBaseFichier, xml111DSign_I_illustration, XDocument.Parse(reponseCalculs.Response), currentCulture, placements.ListePlacement);
            // The PDFs are inserted before signing because the signature digest covers the whole
            // document, so any later change would invalidate it.
            await AjouterPDFsAuXML111(xml111DSign_P, xml111DSign_I_illustration, reponseCalculs, currentCulture, policyId, plateforme);            

            var xmlDocument111DSignP = GenererDocumentXmlSigne(xml111DSign_P);

            return xmlDocument111DSignP;
        }

        /// <summary>
        /// Renders the PDFs chosen by the platform code and writes each non-empty result into the
        /// matching attachment of xml111DSign_P, which is modified in place.
        /// </summary>
        public async Task AjouterPDFsAuXML111(XElement xml111DSign_P, XDocument xml111DSign_I_illustration, IllustrationResponse reponseCalculs, CultureInfo currentCulture, int policyId, string plateforme)
        {
            string illustrationPDFBase64 = string.Empty;
            string siegeSocialPDFBase64 = string.Empty;
            string declarationEtSignaturePDFBase64 = string.Empty;

            // Deep copies made by round-tripping through text give each PDF builder its own
            // document, so changes made by one builder cannot reach the others.
            var xml111DSign_I_siegeSocial = XDocument.Parse(xml111DSign_I_illustration.ToString());
            var xml111DSign_I_declarationEtSignature = XDocument.Parse(xml111DSign_I_illustration.ToString());

            var reportInformation =
                await _mediator.RequestThrowAsync(new ReportQuery { PolicyId = policyId });
            // Only "fr" selects French; any other language code falls back to English.
            reportInformation.Data.Report.Language = currentCulture.TwoLetterISOLanguageName == "fr" ? Language.French : Language.English;

            // Platform codes are matched exactly as strings; a null or unknown value hits the
            // default case, no PDF is rendered and the XML is left unchanged.
            switch (plateforme)
            {
                case "1037400001":
                case "1037400004":
                case "1037400005":
                    illustrationPDFBase64 = Convert.ToBase64String(await _builderPDFs.GenererPDFIllustration(xml111DSign_I_illustration, XDocument.Parse(reponseCalculs.Response), reportInformation.Data.Report, currentCulture.ToString(), policyId, plateforme));
                    siegeSocialPDFBase64 = Convert.ToBase64String(await _builderPDFs.GenererPDFSiegeSocial(xml111DSign_I_siegeSocial, XDocument.Parse(reponseCalculs.Response), reportInformation.Data.Report, currentCulture.ToString(), policyId, plateforme));
                    break;
                // These two codes add the declaration-and-signature PDF on top of the two PDFs
                // built for the first group.
                case "1037400002":
                case "1037400003":
                    illustrationPDFBase64 = Convert.ToBase64String(await _builderPDFs.GenererPDFIllustration(xml111DSign_I_illustration, XDocument.Parse(reponseCalculs.Response), reportInformation.Data.Report, currentCulture.ToString(), policyId, plateforme));
                    siegeSocialPDFBase64 = Convert.ToBase64String(await _builderPDFs.GenererPDFSiegeSocial(xml111DSign_I_siegeSocial, XDocument.Parse(reponseCalculs.Response), reportInformation.Data.Report, currentCulture.ToString(), policyId, plateforme));
                    declarationEtSignaturePDFBase64 = Convert.ToBase64String(await _builderPDFs.GenererPDFDeclarationEtSignature(xml111DSign_I_declarationEtSignature, XDocument.Parse(reponseCalculs.Response), reportInformation.Data.Report, currentCulture.ToString(), policyId, plateforme));
                    break;
                default:
                    break;
            }

            // Each string stays empty unless its PDF was built, so these checks insert only what
            // the switch produced.
            if (!string.IsNullOrEmpty(illustrationPDFBase64))
            {
                IntegrerPDFtoXML111(xml111DSign_P, XMLAcordBuilder.typeAttachment.PDF_Illustration, illustrationPDFBase64);
            }

            if (!string.IsNullOrEmpty(siegeSocialPDFBase64))
            {
                IntegrerPDFtoXML111(xml111DSign_P, XMLAcordBuilder.typeAttachment.PDF_TableauSiegeSocial, siegeSocialPDFBase64);
            }

            if (!string.IsNullOrEmpty(declarationEtSignaturePDFBase64))
            {
                IntegrerPDFtoXML111(xml111DSign_P, XMLAcordBuilder.typeAttachment.PDF_DeclarationEtSignature, declarationEtSignaturePDFBase64);
            }
        }

        /// <summary>
        /// Converts the element to an XmlDocument and appends an enveloped XML-DSig signature as
        /// the last child of the root.
        /// </summary>
        private XmlDocument GenererDocumentXmlSigne(XElement xml111DSign_P)
        {
            var xmlDocument111DSignP = new XmlDocument();

            // Wrapping the element in an XDocument and reparsing its text produces the System.Xml
            // DOM that SignedXml needs.
            xmlDocument111DSignP.LoadXml(new XDocument(xml111DSign_P).ToString());

            // With no container name set in the CspParameters, the provider generates a new RSA
            // key pair for this call.
            var cspp = new CspParameters();
            // An empty Uri makes the reference cover the whole document.
            var reference = new Reference() {Uri = string.Empty};
            // The enveloped transform leaves the Signature element out of the digest, so appending
            // it afterwards does not break verification.
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());

            using (var rsaKey = new RSACryptoServiceProvider(cspp))
            {
                var keyInfo = new KeyInfo();
                // The public key is embedded in KeyInfo, so the signature can be checked with the
                // key carried in the document itself.
                keyInfo.AddClause(new RSAKeyValue(rsaKey));

                var signedXml = new SignedXml(xmlDocument111DSignP)
                {
                    SigningKey = rsaKey,
                    KeyInfo = keyInfo
                };

                signedXml.AddReference(reference);
                signedXml.ComputeSignature();

                var xmlDigitalSignature = signedXml.GetXml();

                // ImportNode is required because the signature element belongs to a different
                // owner document until it is imported.
                xmlDocument111DSignP.DocumentElement.AppendChild(xmlDocument111DSignP.ImportNode(xmlDigitalSignature, true));
            }

            return xmlDocument111DSignP;
        }

        /// <summary>
        /// Writes contenuFichier into the AttachmentData under the first Attachment whose
        /// AttachmentType tc equals the enum's integer value; if no such attachment exists, nothing
        /// happens.
        /// </summary>
        private void IntegrerPDFtoXML111(XElement xml111DSign_P, XMLAcordBuilder.typeAttachment typeAttachment, string contenuFichier)
        {
            // For example, an enum value of 5 gives the path
            // ".//Attachment/AttachmentType[@tc='5']".
            var attachment = string.Format(".//Attachment/AttachmentType[@tc='{0}']", (int)typeAttachment);
            if (xml111DSign_P.XPathSelectElement(attachment) != null)
            { 
                // The search starts from the parent Attachment, so the first AttachmentData
                // descendant of that attachment receives the Base64 text.
                xml111DSign_P.XPathSelectElement(attachment).Parent.XPathSelectElement(".//AttachmentData").Value = contenuFichier;
            }
        }
    }
}
